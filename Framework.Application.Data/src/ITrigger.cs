namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a trigger of a data element.
    /// </summary>
    public interface ITrigger : IDelegate, IEquatable<ITrigger>
    {
        /// <summary>
        /// Flags. A trigger runs for every requested task whose bits are all contained here.
        /// </summary>
        TriggerTask Task { get; }

        /// <summary>
        /// The moment, relative to the operation, at which the trigger runs.
        /// </summary>
        TriggerEvent Event { get; }
    }
}
