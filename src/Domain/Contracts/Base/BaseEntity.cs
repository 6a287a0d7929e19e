namespace API.Domain.Contracts.Base
{
    /// <summary>
    /// Base of every entity; the key is assigned by the database at save time.
    /// </summary>
    public abstract class BaseEntity<TKey>
    {
        public TKey Id { get; set; } = default!;
    }
}
