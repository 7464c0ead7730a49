/*
 * Item view model with commit and cancel commands, IDataErrorInfo validation, a filter predicate
 * over TEntity and a dirty flag.
 */
using System;
using System.ComponentModel;

namespace Framework.Presentation
{
    public interface IItemViewModel<TEntity> : IViewModel, IItemPresenter, IDataErrorInfo
    {
        Func<TEntity, bool> Filter { get; }
        bool Dirty { get; set; }
    }
}
