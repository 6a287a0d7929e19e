/*
 * Queries the PosteriorView set by ScanAnalysisId to load the posterior view of a scan analysis or
 * to check that one exists.
 */
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace BodyMarker.Infrastructure.Repositories.Posterior
{
    public class PosteriorViewRepository : GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.PosteriorView>, IPosteriorViewRepository
    {
        private readonly BodyMarkerDbContext _dbContext;
        public PosteriorViewRepository(BodyMarkerDbContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// This token has no default, so callers must supply one. Null is returned when no
        /// posterior view belongs to the analysis.
        /// </summary>
        public async Task<PosteriorView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken)
        {
            return await _dbContext.PosteriorView.FirstOrDefaultAsync(a => a.ScanAnalysisId == scanAnalysisId,
                    cancellationToken);
        }

        /// <summary>
        /// Matches id against ScanAnalysisId and becomes an existence query that loads no row.
        /// </summary>
        public async Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default)
        {
            return await _dbContext.PosteriorView.AnyAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }
    }
}
