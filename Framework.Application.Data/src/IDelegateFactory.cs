namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Represents a method launched on invokation at an entry point.
    /// </summary>
    public interface IDelegateFactory : IDelegateDescriptor
    {
        /// <summary>
        /// Unique identifier of this delegate.
        /// </summary>
        string Uid { get; }

        string Name { get; }

        string Icon { get; }

        /// <summary>
        /// Order among delegates of the same kind. Lower values run first, as triggers do.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Names of the arguments the delegate expects.
        /// </summary>
        string[] Arguments { get; }

        /// <summary>
        /// Gets the description of this delegate.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Indicates that only one trigger of kind can be executed.
        /// </summary>
        bool Singleton { get; }

        /// <summary>
        /// Gets a value indicating whether this delegate should be used for warning of errors.
        /// </summary>
        /// <remarks>
        /// When true, all errors are collected and warnings of errors are raised
        /// after taking all errors into account.
        /// When false, errors are raised immediately.
        /// </remarks>
        bool IsBlocking { get; }
    }
}
