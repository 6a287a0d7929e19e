using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Anterior views, looked up by the id of the scan analysis they belong to.
    /// </summary>
    public interface IAnteriorViewRepository : IGenericRepository<AnteriorView>
    {
        Task<AnteriorView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default);
        Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default);
    }
}
