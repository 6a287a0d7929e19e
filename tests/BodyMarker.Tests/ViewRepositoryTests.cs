/*
 * Runs the same add, lookup, update and delete checks against each of the five view repositories.
 * Repository and view are created by reflection and called through dynamic, since the view types
 * share no base that declares ScanAnalysisId. Every stage uses its own context, so each check
 * reads what the previous save wrote.
 */
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Repositories.Achille;
using BodyMarker.Infrastructure.Repositories.Anterior;
using BodyMarker.Infrastructure.Repositories.Base;
using BodyMarker.Infrastructure.Repositories.Knee;
using BodyMarker.Infrastructure.Repositories.Lateral;
using BodyMarker.Infrastructure.Repositories.Posterior;
using Xunit;

namespace BodyMarker.Tests
{
    public class ViewRepositoryTests
    {
        [Theory]
        [InlineData(typeof(AnteriorViewRepository), typeof(AnteriorView))]
        [InlineData(typeof(PosteriorViewRepository), typeof(PosteriorView))]
        [InlineData(typeof(LateralViewRepository), typeof(LateralView))]
        [InlineData(typeof(KneeViewRepository), typeof(KneeView))]
        [InlineData(typeof(AchillesViewRepository), typeof(AchillesView))]
        public async Task View_is_found_by_its_analysis_id_and_updated_and_deleted_on_save(Type repositoryType, Type viewType)
        {
            long analysisId = TestDatabase.NewId(), otherId = TestDatabase.NewId();
            dynamic view = Activator.CreateInstance(viewType)!;
            view.ScanAnalysisId = analysisId;
            await Save(repositoryType, repository => repository.AddAsync(view, CancellationToken.None));

            using (var context = TestDatabase.NewContext())
            {
                // Each repository type is expected to have a constructor that takes the context.
                dynamic repository = Activator.CreateInstance(repositoryType, context)!;
                // Views are found by their analysis id, not their own key. The casts give the
                // dynamic results a static type so that Assert.Equal can resolve.
                Assert.Equal((long)view.Id, (long)(await repository.GetAsync(analysisId, CancellationToken.None)).Id);
                Assert.True(await repository.IsExistAsync(analysisId, CancellationToken.None));
                Assert.Null(await repository.GetAsync(otherId, CancellationToken.None));
                Assert.False(await repository.IsExistAsync(otherId, CancellationToken.None));
            }

            view.ScanAnalysisId = otherId;
            // Update is given the instance from an earlier context, which this context never
            // loaded, so the changed ScanAnalysisId is written by key.
            await Save(repositoryType, repository => { repository.Update(view); return Task.CompletedTask; });
            await AssertExists(repositoryType, otherId, true);
            // The old analysis id no longer finds the view.
            await AssertExists(repositoryType, analysisId, false);

            await Save(repositoryType, repository => { repository.Delete(view); return Task.CompletedTask; });
            await AssertExists(repositoryType, otherId, false);
        }

        private static async Task AssertExists(Type repositoryType, long analysisId, bool expected)
        {
            using var context = TestDatabase.NewContext();
            dynamic repository = Activator.CreateInstance(repositoryType, context)!;
            Assert.Equal(expected, (bool)await repository.IsExistAsync(analysisId, CancellationToken.None));
            // GetAsync and IsExistAsync must agree for the same id.
            Assert.Equal(expected, await repository.GetAsync(analysisId, CancellationToken.None) != null);
        }

        /// <summary>
        /// Stages a change through a new repository, then saves it with a unit of work on that same
        /// context before disposing it.
        /// </summary>
        private static async Task Save(Type repositoryType, Func<dynamic, Task> stage)
        {
            using var context = TestDatabase.NewContext();
            await stage(Activator.CreateInstance(repositoryType, context)!);
            await new UnitOfWork(context).SaveChangesAsync();
        }
    }
}
