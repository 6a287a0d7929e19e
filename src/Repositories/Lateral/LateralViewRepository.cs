/*
 * Queries the LateralView set by ScanAnalysisId to tell whether a lateral view exists for a scan
 * analysis and to load it.
 */
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace BodyMarker.Infrastructure.Repositories.Lateral
{
    public class LateralViewRepository:GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.LateralView>, ILateralViewRepository
    {
        private readonly BodyMarkerDbContext _dbContext;

       
        public LateralViewRepository(BodyMarkerDbContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Runs as an EF Core existence query, so no row is loaded; id is the ScanAnalysisId.
        /// </summary>
        public async Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default)
        {
            return await _dbContext.LateralView.AnyAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }

        /// <summary>
        /// Returns the first match, or null when the analysis has no lateral view; no ordering is
        /// applied.
        /// </summary>
        public async Task<LateralView> GetAsync(long id,CancellationToken cancellationToken = default)
        {
            return await _dbContext.LateralView.FirstOrDefaultAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }
    }
}
