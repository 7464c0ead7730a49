namespace Framework.Integration.InMemory
{
    /// <summary>
    /// Unit of work kept in memory.
    /// </summary>
    public interface IInMemoryUnitOfWork : IUnitOfWork
    {
    }
}
