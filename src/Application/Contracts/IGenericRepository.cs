namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Writes that are staged in the context until the unit of work saves.
    /// </summary>
    public interface IGenericRepository<TEntity>
    {
        Task AddAsync(TEntity entity, CancellationToken cancellationToken = default);
        void Update(TEntity entity);
        void Delete(TEntity entity);
    }
}
