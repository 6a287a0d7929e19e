/*
 * Queries the KneeView set by ScanAnalysisId to check whether a scan analysis has a knee view and
 * to fetch it.
 */
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace BodyMarker.Infrastructure.Repositories.Knee
{
    public class KneeViewRepository : GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.KneeView>, IKneeViewRepository
    {
        private readonly BodyMarkerDbContext _dbContext;
        public KneeViewRepository(BodyMarkerDbContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// This token has no default, so callers must pass one; id is compared with ScanAnalysisId.
        /// </summary>
        public async Task<bool> IsExistAsync(long id, CancellationToken cancellationToken)
        {
            return await _dbContext.KneeView.AnyAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }

        /// <summary>
        /// The nullable return type shows that null comes back when the analysis has no knee view,
        /// and the first match is returned otherwise.
        /// </summary>
        public async Task<KneeView?> GetAsync(long id, CancellationToken cancellationToken)
        {
            return await _dbContext.KneeView.FirstOrDefaultAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }
    }
}
