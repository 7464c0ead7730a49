namespace Inject.Models
{
    using System;
    using System.Collections;

    /// <summary>
    /// Finite sequence of values of one type, with its count given by Length.
    /// </summary>
    public interface ISeries : IEnumerable
    {
        /// <summary>
        /// Gets the type.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Gets the length.
        /// </summary>
        int Length { get; }
    }
}
