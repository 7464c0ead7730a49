namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a scope in which a connection is shared; disposing it ends the scope.
    /// </summary>
    public interface IConnectionScope : IDisposable
    {
    }
}
