using BodyMarker.Infrastructure.Configuration.BaseConfig;
using Microsoft.EntityFrameworkCore;

namespace BodyMarker.Tests
{
    /// <summary>
    /// Contexts on the PostgreSQL database named by BODYMARKER_DB; the tables are created once.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly Lazy<bool> _created = new(() => NewContextUnchecked().Database.EnsureCreated());

        public static BodyMarkerDbContext NewContext()
        {
            _ = _created.Value;
            return NewContextUnchecked();
        }

        /// <summary>
        /// Random ids keep tests apart in a database that outlives them.
        /// </summary>
        public static long NewId() => Random.Shared.NextInt64(1, long.MaxValue);

        private static BodyMarkerDbContext NewContextUnchecked() =>
            new(new DbContextOptionsBuilder<BodyMarkerDbContext>()
                .UseNpgsql(Environment.GetEnvironmentVariable("BODYMARKER_DB")
                    ?? "Host=localhost;Port=5432;Database=bodymarker;Username=postgres;Password=postgres")
                .Options);
    }
}
