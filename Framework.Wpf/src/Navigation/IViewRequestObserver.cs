using System;
using Framework.Application.Infrastructure;

namespace Framework.Navigation
{
    /// <summary>
    /// Shows and removes the mapped region views in answer to view requests.
    /// </summary>
    public interface IViewRequestObserver<TKey> : IViewRequestMap<TKey>, IObserver<IViewRequest<TKey>>
    {
    }
}
