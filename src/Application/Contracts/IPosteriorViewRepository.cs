using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Posterior views, looked up by the id of the scan analysis they belong to.
    /// </summary>
    public interface IPosteriorViewRepository : IGenericRepository<PosteriorView>
    {
        Task<PosteriorView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default);
        Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default);
    }
}
