namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Observes the items data services deliver; disposing it stops the observation.
    /// </summary>
    public interface IDataServiceObserver<T> : IObserver<T>, IDisposable
    {
    }
}
