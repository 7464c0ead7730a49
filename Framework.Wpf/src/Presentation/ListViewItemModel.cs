/*
 * Extends the editable item with list state: selection, a check mark and a delete command.
 * Changing Selected refreshes DeleteCommand's CanExecute through an overridable hook, so
 * subclasses can tie deletion to selection. Delete removes the entity through a repository in its
 * own unit of work and commits at once; taking the item out of any list is left to the caller.
 */
using System.Linq.Expressions;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

using Framework.Collections;
using Framework.Integration;

namespace Framework.Presentation
{
    public class ListViewItemModel<TEntity> : ItemViewModel<TEntity>, IListViewItemModel<TEntity>
        where TEntity : class, new()
    {
        private readonly DelegateCommand<object> _DeleteCommand;
        private bool _Selected;
        private bool _Checked;

        public ICommand DeleteCommand
        {
            get { return _DeleteCommand; }
        }

        public virtual bool Selected
        {
            get { return _Selected; }
            set
            {
                if (value != _Selected)
                {
                    _Selected = value;
                    // Runs before the property change is announced, so command state is refreshed
                    // first.
                    RaiseSelectedChanged();
                    RaisePropertyChanged(() => Selected);
                }
            }
        }

        public virtual bool Checked
        {
            get { return _Checked; }
            set
            {
                if (value != _Checked)
                {
                    _Checked = value;
                    RaisePropertyChanged(() => Checked);
                }
            }
        }

        /// <summary>
        /// Sets the field directly, so the initial check state raises no change notification.
        /// </summary>
        public ListViewItemModel(TEntity item, bool isChecked)
            : base(item)
        {
            _Checked = isChecked;
            _DeleteCommand = new DelegateCommand<object>(OnDelete, CanDelete);
        }

        public ListViewItemModel(TEntity item)
            : this(item, false)
        {
            _DeleteCommand = new DelegateCommand<object>(OnDelete, CanDelete);
        }

        protected virtual void RaiseSelectedChanged()
        {
            _DeleteCommand.RaiseCanExecuteChanged();
        }

        protected virtual void OnDelete(object @var)
        {
            using (var uow = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<TEntity>(uow);

                repository.Delete(base.Item);
                uow.Commit();
            }
        }

        /// <summary>
        /// Always enabled; an override can add a condition, which RaiseSelectedChanged re-queries
        /// on each selection change.
        /// </summary>
        protected virtual bool CanDelete(object @var)
        {
            return true;
        }

        public bool Satisfy(ISpecification<TEntity> specification)
        {
            // Evaluates the specification against the wrapped entity, not this view model.
            return specification.IsSatisfiedBy(base.Item);
        }
    }
}
