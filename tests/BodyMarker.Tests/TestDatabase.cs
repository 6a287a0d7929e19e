using BodyMarker.Infrastructure.Configuration.BaseConfig;
using Microsoft.EntityFrameworkCore;

namespace BodyMarker.Tests
{
    /// <summary>
    /// Contexts on the PostgreSQL database named by BODYMARKER_DB; the tables are created once.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly DbContextOptions<BodyMarkerDbContext> _options =
            new DbContextOptionsBuilder<BodyMarkerDbContext>()
                .UseNpgsql(Environment.GetEnvironmentVariable("BODYMARKER_DB")
                    ?? "Host=localhost;Port=5432;Database=bodymarker;Username=postgres;Password=postgres")
                .Options;

        private static readonly Lazy<bool> _created = new(() =>
        {
            using var context = new BodyMarkerDbContext(_options);
            return context.Database.EnsureCreated();
        });

        public static BodyMarkerDbContext NewContext()
        {
            _ = _created.Value;
            return new BodyMarkerDbContext(_options);
        }

        /// <summary>
        /// Random ids keep tests apart in a database that outlives them.
        /// </summary>
        public static long NewId() => Random.Shared.NextInt64(1, long.MaxValue);
    }
}
