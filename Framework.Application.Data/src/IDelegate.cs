namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a generic delegate stated as a client.
    /// </summary>
    public interface IDelegate : ILoggable
    {
        /// <summary>
        /// Gets the priority of the trigger among multiple triggers of same kind.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Gets the meaning of this trigger.
        /// </summary>
        string Label { get; }

        /// <summary>
        /// Indicates that only one of this trigger can be executed.
        /// </summary>
        bool Singleton { get; }

        /// <summary>
        /// Invokes this call and notifies about the status.
        /// </summary>
        void Invoke(object sender, object arg);

        /// <summary>
        /// Determines if this call is possible to be executed.
        /// </summary>
        bool CanInvoke(object sender, object arg);
    }
}
