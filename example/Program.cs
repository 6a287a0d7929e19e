/*
 * Reads a scan id and a user id from the command line, then opens PostgreSQL from the
 * BODYMARKER_DB connection string or a local default. Every repository and the unit of work share
 * one context, so a single save writes whatever any of them staged. The analysis must be saved
 * before its views are staged, because each view's ScanAnalysisId comes from the key the database
 * assigns at that save. A rerun with the same pair finds the analysis and goes straight to the
 * read-back, which looks up each view by the analysis id.
 */
using AutoMapper;
using BodyMarker.Application.Aggregates.ScanAnalysisAggregate.ScanAnalysis;
using BodyMarker.Application.Contracts;
using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using BodyMarker.Infrastructure.Configuration.BaseConfig;
using BodyMarker.Infrastructure.Repositories.Achille;
using BodyMarker.Infrastructure.Repositories.Anterior;
using BodyMarker.Infrastructure.Repositories.Base;
using BodyMarker.Infrastructure.Repositories.Knee;
using BodyMarker.Infrastructure.Repositories.Lateral;
using BodyMarker.Infrastructure.Repositories.Posterior;
using BodyMarker.Infrastructure.Repositories.ScanAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace BodyMarker.Example
{
    /// <summary>
    /// Joins the repositories, the cached Achilles view and the unit of work on PostgreSQL, saves a
    /// scan analysis with one view of each kind once, and prints them.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // Both arguments must parse as longs, so "-- 12 7" gives scan 12 and user 7; a missing
            // or non-numeric argument prints the usage line and exits with 1.
            if (args.Length != 2 || !long.TryParse(args[0], out var scanId) || !long.TryParse(args[1], out var userId))
            {
                Console.WriteLine("usage: dotnet run --project example -- <scanId> <userId>");
                return 1;
            }

            using var context = new BodyMarkerDbContext(new DbContextOptionsBuilder<BodyMarkerDbContext>()
                .UseNpgsql(Environment.GetEnvironmentVariable("BODYMARKER_DB")
                    ?? "Host=localhost;Port=5432;Database=bodymarker;Username=postgres;Password=postgres")
                .Options);
            // Creates the tables on a database that has none, so the first run needs no separate
            // migration step.
            context.Database.EnsureCreated();
            // Loads every profile in the application assembly, including the map from ScanAnalysis
            // to ScanAnalysisResponse that the repository's reads use.
            var mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(ScanAnalysisProfile).Assembly)).CreateMapper();
            using var cache = new MemoryCache(new MemoryCacheOptions());

            IScanAnalysisRepository analyses = new ScanAnalysisRepository(context, mapper);
            IAnteriorViewRepository anterior = new AnteriorViewRepository(context);
            IPosteriorViewRepository posterior = new PosteriorViewRepository(context);
            ILateralViewRepository lateral = new LateralViewRepository(context);
            IKneeViewRepository knee = new KneeViewRepository(context);
            // Only the Achilles repository goes through the cache, and its tests show that
            // GetAsync results are kept there, misses included.
            IAchillesViewRepository achilles = new CachedAchilleRepository(new AchillesViewRepository(context), cache);
            IUnitOfWork unitOfWork = new UnitOfWork(context);

            if (!await analyses.IsExist(scanId, userId))
            {
                var analysis = new ScanAnalysis { ScanId = scanId, UserId = userId };
                await analyses.AddAsync(analysis);
                // Without this save, analysis.Id would still be 0 and all five views would point
                // at no analysis.
                await unitOfWork.SaveChangesAsync();
                await anterior.AddAsync(new AnteriorView { ScanAnalysisId = analysis.Id });
                await posterior.AddAsync(new PosteriorView { ScanAnalysisId = analysis.Id });
                await lateral.AddAsync(new LateralView { ScanAnalysisId = analysis.Id });
                await knee.AddAsync(new KneeView { ScanAnalysisId = analysis.Id });
                await achilles.AddAsync(new AchillesView { ScanAnalysisId = analysis.Id });
                await unitOfWork.SaveChangesAsync();
                Console.WriteLine("saved a new analysis");
            }

            var saved = await analyses.Get(scanId, userId);
            Console.WriteLine($"analysis {saved.Id}: scan {saved.ScanId}, user {saved.UserId}");
            // GetAsync may return null, and then the id prints as empty.
            Console.WriteLine($"anterior: exists {await anterior.IsExistAsync(saved.Id)}, id {(await anterior.GetAsync(saved.Id))?.Id}");
            Console.WriteLine($"posterior: exists {await posterior.IsExistAsync(saved.Id)}, id {(await posterior.GetAsync(saved.Id))?.Id}");
            Console.WriteLine($"lateral: exists {await lateral.IsExistAsync(saved.Id)}, id {(await lateral.GetAsync(saved.Id))?.Id}");
            Console.WriteLine($"knee: exists {await knee.IsExistAsync(saved.Id)}, id {(await knee.GetAsync(saved.Id))?.Id}");
            Console.WriteLine($"achilles: exists {await achilles.IsExistAsync(saved.Id)}, id {(await achilles.GetAsync(saved.Id))?.Id}");
            return 0;
        }
    }
}
