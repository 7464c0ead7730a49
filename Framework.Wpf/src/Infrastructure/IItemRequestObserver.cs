namespace Framework.Infrastructure
{
    /// <summary>
    /// Answers item requests (copy and paste) published on the event aggregator.
    /// </summary>
    public interface IItemRequestObserver
    {
    }
}
