/*
 * Reads Achilles view records for a scan analysis and adds a memory cache in front of those reads.
 * AchillesViewRepository queries the AchillesView set by ScanAnalysisId. CachedAchilleRepository
 * wraps any IAchillesViewRepository and answers GetAsync from IMemoryCache, calling the wrapped
 * instance only on a miss. Every other call is forwarded to the wrapped repository.
 */
using System;
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace BodyMarker.Infrastructure.Repositories.Achille
{
  

    public class AchillesViewRepository :GenericRepository<Domain.Aggregates.ScanAnalysisAggregate.AchillesView> 
        ,IAchillesViewRepository
    {
        private readonly BodyMarkerDbContext _dbContext;
   
        public AchillesViewRepository(BodyMarkerDbContext dbContext) : base(dbContext)
        {
            _dbContext = dbContext;
         
        }

        /// <summary>
        /// Looks up by the owning ScanAnalysisId rather than the view's own key, and yields null
        /// when no row matches.
        /// </summary>
        public async Task<AchillesView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default)
        {
            return await _dbContext.AchillesView
                .FirstOrDefaultAsync(a => a.ScanAnalysisId == scanAnalysisId, cancellationToken);
        }

        public async Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default)
        {
            return await _dbContext.AchillesView.AnyAsync(a => a.ScanAnalysisId == id, cancellationToken);
        }

      
       
    }
    public class CachedAchilleRepository : IAchillesViewRepository
    {
        private readonly IAchillesViewRepository _decorated;
        private readonly IMemoryCache _memoryCache;

        public CachedAchilleRepository(IAchillesViewRepository decorated,
            IMemoryCache memoryCache)
        {
            _decorated = decorated;
            _memoryCache = memoryCache;
        }

        public Task<AchillesView> GetAsync(long scanAnalysisId, CancellationToken cancellationToken = default)
        {
        
            // Each analysis gets its own cache slot; for example, id 42 gives the key
            // AchilleData-42.
            var cachedKey=$"AchilleData-{scanAnalysisId}";
                       return
                _memoryCache.GetOrCreateAsync(cachedKey,
                    entry =>
                    {
                        // The entry expires 20 minutes after creation, however often it is read.
                        // Until then the factory is not run again for this key, and its token is
                        // the first caller's.
                        entry.SetAbsoluteExpiration(TimeSpan.FromMinutes(20));
                        return _decorated.GetAsync(scanAnalysisId, cancellationToken);
                    });
        }

        /// <summary>
        /// Existence checks skip the cache and query through the wrapped repository.
        /// </summary>
        public Task<bool> IsExistAsync(long id, CancellationToken cancellationToken = default)
        {
            return _decorated.IsExistAsync(id, cancellationToken);
        }

        public Task AddAsync(AchillesView entity, CancellationToken cancellationToken = default)
        {
            return _decorated.AddAsync(entity, cancellationToken);
        }

        /// <summary>
        /// Writes are forwarded unchanged and leave any cached entry for the same analysis in
        /// place.
        /// </summary>
        public void Update(AchillesView entity)
        {
            _decorated.Update(entity);
        }

        public void Delete(AchillesView entity)
        {
            _decorated.Delete(entity);
        }
    }
}
