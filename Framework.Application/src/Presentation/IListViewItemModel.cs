/*
 * Declares a list row model with commit, cancel and delete commands and selection and check state,
 * plus a generic form that tests itself against an ISpecification over TEntity.
 */
using System.Windows.Input;

using Framework.Integration;

namespace Framework.Presentation
{
    public interface IListViewItemModel : IViewModel, IItemPresenter
    {
        ICommand DeleteCommand { get; }

        bool Selected { get; set; }
        bool Checked { get; set; }
    }

    public interface IListViewItemModel<TEntity> : IListViewItemModel where TEntity : class, new()
    {
        bool Satisfy(ISpecification<TEntity> specification);
    }
}
