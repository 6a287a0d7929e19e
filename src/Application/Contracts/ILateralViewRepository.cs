using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Lateral views, looked up by the id of the scan analysis they belong to.
    /// </summary>
    public interface ILateralViewRepository : IGenericRepository<LateralView>
    {
        Task<LateralView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default);
        Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default);
    }
}
