/*
 * Checks that a save with one bad entity fails as a whole, so a view staged alongside a key clash
 * is not written either.
 */
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Repositories.Anterior;
using BodyMarker.Infrastructure.Repositories.Base;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace BodyMarker.Tests
{
    public class UnitOfWorkTests
    {
        [Fact]
        public async Task A_failed_save_faults_the_task_and_writes_nothing_staged_with_it()
        {
            var view = new AnteriorView { ScanAnalysisId = TestDatabase.NewId() };
            using (var context = TestDatabase.NewContext())
            {
                await new AnteriorViewRepository(context).AddAsync(view);
                // This save gives the view its database key for the clash below.
                await new UnitOfWork(context).SaveChangesAsync();
            }

            var stagedWithIt = TestDatabase.NewId();
            using (var context = TestDatabase.NewContext())
            {
                var repository = new AnteriorViewRepository(context);
                await repository.AddAsync(new AnteriorView { ScanAnalysisId = stagedWithIt });
                // Reuses the existing row's key, so the insert breaks the primary key and the save
                // throws.
                await repository.AddAsync(new AnteriorView { Id = view.Id });
                await Assert.ThrowsAsync<DbUpdateException>(() => new UnitOfWork(context).SaveChangesAsync());
            }

            using (var context = TestDatabase.NewContext())
            {
                // A fresh context shows that the valid view was rolled back with the failing one.
                Assert.False(await new AnteriorViewRepository(context).IsExistAsync(stagedWithIt));
            }
        }
    }
}
