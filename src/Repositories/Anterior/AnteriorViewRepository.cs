/*
 * Queries the AnteriorView set of the database context by ScanAnalysisId to check whether an
 * analysis has an anterior view and to load it.
 */
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;

namespace BodyMarker.Infrastructure.Repositories.Anterior
{
    public class AnteriorViewRepository : GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.AnteriorView>, IAnteriorViewRepository
    {
        private readonly BodyMarkerDbContext _dbContext;
        public AnteriorViewRepository(BodyMarkerDbContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// The id argument is matched against ScanAnalysisId, not against the view's own key.
        /// </summary>
        public async Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default)
        {
            return await _dbContext.AnteriorView.AnyAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }

        /// <summary>
        /// Returns null when the analysis has no anterior view; with no ordering applied, the
        /// database decides which match comes back if several exist.
        /// </summary>
        public async Task<AnteriorView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default)
        {
            return await _dbContext.AnteriorView.FirstOrDefaultAsync(a => a.ScanAnalysisId == scanAnalysisId,
                    cancellationToken);
        }
    }
}
