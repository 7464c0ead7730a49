namespace Inject.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Finite sequence of values of type T.
    /// </summary>
    public interface ISeries<T> : ISeries, IEnumerable<T>
    {
    }
}
