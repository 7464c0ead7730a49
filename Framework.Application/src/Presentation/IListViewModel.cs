/*
 * List view model holding item models for TEntity, a read-only flag and, through
 * IViewModelSelector, a selected item.
 */
using System.Collections.Generic;

namespace Framework.Presentation
{
    public interface IListViewModel<TEntity> : IViewModel, IViewModelSelector<IListViewItemModel<TEntity>> where TEntity : class, new()
    {
        IList<IListViewItemModel<TEntity>> Items { get; }
        bool ReadOnly { get; }
    }
}
