using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Knee views, looked up by the id of the scan analysis they belong to.
    /// </summary>
    public interface IKneeViewRepository : IGenericRepository<KneeView>
    {
        Task<KneeView?> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default);
        Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default);
    }
}
