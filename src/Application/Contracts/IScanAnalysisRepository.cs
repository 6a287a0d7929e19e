/*
 * Reads come back as mapped responses, except from GetEntity, whose result the tests change and
 * then persist through the next unit-of-work save.
 */
using BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis.DTOs;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;

namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Scan analyses, read as responses or as tracked entities.
    /// </summary>
    public interface IScanAnalysisRepository : IGenericRepository<ScanAnalysis>
    {
        Task<ScanAnalysisResponse> Get(long id, CancellationToken cancellationToken = default);
        Task<ScanAnalysis> GetEntity(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Both scan and user must match, and the tests expect null for another user.
        /// </summary>
        Task<ScanAnalysisResponse> Get(long scanId, long userId, CancellationToken cancellationToken = default);
        Task<bool> IsExist(long scanId, long userId, CancellationToken cancellationToken = default);
    }
}
