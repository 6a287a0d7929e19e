/*
 * Checks that the Achilles cache keeps GetAsync results, misses included, under an AchilleData key
 * per analysis id, while IsExistAsync and all writes go through to the database.
 */
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Repositories.Achille;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.Extensions.Caching.Memory;
using Xunit;

namespace BodyMarker.Tests
{
    public class CachedAchilleRepositoryTests
    {
        [Fact]
        public async Task GetAsync_is_served_from_the_cache_while_IsExistAsync_and_writes_reach_the_database()
        {
            var analysisId = TestDatabase.NewId();
            using var cache = new MemoryCache(new MemoryCacheOptions());
            using var context = TestDatabase.NewContext();
            var repository = new CachedAchilleRepository(new AchillesViewRepository(context), cache);

            Assert.Null(await repository.GetAsync(analysisId));
            // The miss is cached too, so the entry exists even though the result was null.
            Assert.True(cache.TryGetValue($"AchilleData-{analysisId}", out _));

            await repository.AddAsync(new AchillesView { ScanAnalysisId = analysisId });
            await new UnitOfWork(context).SaveChangesAsync();

            Assert.True(await repository.IsExistAsync(analysisId));
            // The result is still null after the row is saved, because the cached miss is used
            // instead of the database.
            Assert.Null(await repository.GetAsync(analysisId));

            var view = new AchillesView { ScanAnalysisId = TestDatabase.NewId() };
            await repository.AddAsync(view);
            await new UnitOfWork(context).SaveChangesAsync();
            // This is the same instance that was added, since the add and the read share one
            // context.
            Assert.Same(view, await repository.GetAsync(view.ScanAnalysisId));
            repository.Delete(view);
            await new UnitOfWork(context).SaveChangesAsync();
            Assert.False(await repository.IsExistAsync(view.ScanAnalysisId));
            // IsExistAsync sees the delete, but GetAsync still returns the cached instance.
            Assert.Same(view, await repository.GetAsync(view.ScanAnalysisId));
        }
    }
}
