using BodyMarker.Domain.Aggregates.ScanAnalysisAggregate;
using Microsoft.EntityFrameworkCore;

namespace BodyMarker.Infrastructure.Configuration.BaseConfig
{
    /// <summary>
    /// The context the repositories and the unit of work share; the caller chooses the database
    /// through the options.
    /// </summary>
    public class BodyMarkerDbContext : DbContext
    {
        public BodyMarkerDbContext(DbContextOptions<BodyMarkerDbContext> options) : base(options)
        {
        }

        public DbSet<ScanAnalysis> ScanAnalysis => Set<ScanAnalysis>();
        public DbSet<AnteriorView> AnteriorView => Set<AnteriorView>();
        public DbSet<PosteriorView> PosteriorView => Set<PosteriorView>();
        public DbSet<LateralView> LateralView => Set<LateralView>();
        public DbSet<KneeView> KneeView => Set<KneeView>();
        public DbSet<AchillesView> AchillesView => Set<AchillesView>();

        /// <summary>
        /// Each table lives in the schema SchemaConfig names for it.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ScanAnalysis>().ToTable(nameof(ScanAnalysis), SchemaConfig.ScanAnalysis);
            modelBuilder.Entity<AnteriorView>().ToTable(nameof(AnteriorView), SchemaConfig.AnteriorView);
            modelBuilder.Entity<PosteriorView>().ToTable(nameof(PosteriorView), SchemaConfig.PosteriorView);
            modelBuilder.Entity<LateralView>().ToTable(nameof(LateralView), SchemaConfig.LateralView);
            modelBuilder.Entity<KneeView>().ToTable(nameof(KneeView), SchemaConfig.KneeView);
            modelBuilder.Entity<AchillesView>().ToTable(nameof(AchillesView), SchemaConfig.AchillesView);
        }
    }
}
