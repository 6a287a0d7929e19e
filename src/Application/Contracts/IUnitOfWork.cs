namespace BodyMarker.Application.Contracts
{
    /// <summary>
    /// Saves everything the repositories have staged in one call.
    /// </summary>
    public interface IUnitOfWork
    {
        Task SaveChangesAsync(CancellationToken cancellationToken = default);
    }
}
