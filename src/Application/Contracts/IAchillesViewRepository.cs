using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Achilles views, looked up by the id of the scan analysis they belong to.
    /// </summary>
    public interface IAchillesViewRepository : IGenericRepository<AchillesView>
    {
        Task<AchillesView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default);
        Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default);
    }
}
