/*
 * Asks for a view model to be shown or closed, identified by a key of type TKey.
 */
using System.ComponentModel.Composition;

using Framework.Presentation;

namespace Framework.Application.Infrastructure
{
    public interface IViewRequest<TKey>
    {
        TKey Key { get; }
        IViewModel ViewModel { get; }
        ViewRequestType Request { get; }
    }
}
