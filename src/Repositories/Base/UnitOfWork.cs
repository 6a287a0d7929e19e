/*
 * Commits every pending change tracked by the injected BodyMarkerDbContext in one SaveChangesAsync
 * call, so staged changes reach the database only when this runs.
 */
using BodyMarker.Application.Contracts;
using BodyMarker.Infrastructure.Configuration.BaseConfig;

namespace BodyMarker.Infrastructure.Repositories.Base
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly BodyMarkerDbContext _dataContext;
        public UnitOfWork(BodyMarkerDbContext dataContext)
        {
            _dataContext = dataContext;
        }
        public Task SaveChangesAsync(CancellationToken cancellationToken = default)
        {
            return _dataContext.SaveChangesAsync(cancellationToken);
        }
    }
}
