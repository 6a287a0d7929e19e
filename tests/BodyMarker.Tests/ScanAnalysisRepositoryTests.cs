/*
 * Runs one analysis through an add, both lookups, a user change and a delete. Each stage opens a
 * fresh context, so reads hit the database rather than the entities a context already tracks.
 */
using AutoMapper;
using BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis;
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Repositories.Base;
using BodyMarker.Infrastructure.Repositories.ScanAnalysis;
using Xunit;

namespace BodyMarker.Tests
{
    public class ScanAnalysisRepositoryTests
    {
        /// <summary>
        /// Built once for the class from the same assembly scan the example uses.
        /// </summary>
        private static readonly IMapper _mapper =
            new MapperConfiguration(cfg => cfg.AddMaps(typeof(ScanAnalysisProfile).Assembly)).CreateMapper();

        [Fact]
        public async Task Analysis_is_read_by_id_and_by_scan_and_user_then_changed_and_deleted()
        {
            long scanId = TestDatabase.NewId(), userId = TestDatabase.NewId(), otherUserId = TestDatabase.NewId();
            var analysis = new ScanAnalysis { ScanId = scanId, UserId = userId };
            using (var context = TestDatabase.NewContext())
            {
                await new ScanAnalysisRepository(context, _mapper).AddAsync(analysis);
                await new UnitOfWork(context).SaveChangesAsync();
            }
            // The key is filled in by the save, so a nonzero Id shows the row was written.
            Assert.NotEqual(0, analysis.Id);

            using (var context = TestDatabase.NewContext())
            {
                IScanAnalysisRepository repository = new ScanAnalysisRepository(context, _mapper);
                // The lookup by key and the lookup by scan and user must yield the same response.
                foreach (var response in new[] { await repository.Get(analysis.Id), await repository.Get(scanId, userId) })
                {
                    Assert.Equal((analysis.Id, scanId, userId), (response.Id, response.ScanId, response.UserId));
                }
                Assert.True(await repository.IsExist(scanId, userId));
                Assert.Null(await repository.Get(scanId, otherUserId));
                Assert.False(await repository.IsExist(scanId, otherUserId));
                Assert.Null(await repository.Get(TestDatabase.NewId()));

                (await repository.GetEntity(analysis.Id)).UserId = otherUserId;
                // The entity from GetEntity is tracked, so changing its UserId and saving moves
                // the analysis to the other user.
                await new UnitOfWork(context).SaveChangesAsync();
            }

            using (var context = TestDatabase.NewContext())
            {
                IScanAnalysisRepository repository = new ScanAnalysisRepository(context, _mapper);
                Assert.Equal(analysis.Id, (await repository.Get(scanId, otherUserId)).Id);
                // After the move, the original pair no longer matches.
                Assert.False(await repository.IsExist(scanId, userId));

                repository.Delete(await repository.GetEntity(analysis.Id));
                await new UnitOfWork(context).SaveChangesAsync();
                Assert.Null(await repository.Get(analysis.Id));
                // An unknown key gives null from GetEntity as well as from Get.
                Assert.Null(await repository.GetEntity(TestDatabase.NewId()));
            }
        }
    }
}
