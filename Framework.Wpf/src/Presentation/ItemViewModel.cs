/*
 * Wraps one entity for editing with commit and cancel commands. Commit is enabled only while the
 * item is dirty and every property WPF has asked IDataErrorInfo about last passed validation; the
 * indexer keeps a set of invalid property names and sets Validated from it. Commit saves through a
 * repository in a new unit of work and publishes CommitEvent. Cancel restores the entity,
 * announces every property so bindings re-read and re-validate, clears Dirty and Validated and
 * publishes CancelEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

using Framework.Events;
using Framework.Integration;
using Framework.Validation;

namespace Framework.Presentation
{
    public class ItemViewModel<TEntity> : DynamicObjectViewModel<TEntity>, IItemViewModel<TEntity>
        where TEntity : class, new()
    {
        private readonly DelegateCommand<object> _CommitCommand;
        private readonly DelegateCommand<object> _CancelCommand;
        private readonly IValidation<TEntity> _Validation;
        /// <summary>
        /// Names of properties whose last validation failed; a name leaves only when it validates
        /// again.
        /// </summary>
        private readonly HashSet<string> _InvalidProperties = new HashSet<string>();
        private bool _Validated;

        public ICommand CommitCommand
        {
            get { return _CommitCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
        }

        protected IValidation<TEntity> Validation
        {
            get { return _Validation; }
        }

        public virtual Func<TEntity, bool> Filter
        {
            // Matches by reference, so only this exact instance passes, not an equal copy.
            get { return x => x == base.Item; }
        }

        public override bool Dirty
        {
            set
            {
                if (base.Dirty != value)
                {
                    base.Dirty = value;
                    // CommitCommand is null while the base constructor runs, so a change made then
                    // skips the notification.
                    if (CommitCommand != null)
                    {
                        CommitCommand.RaiseCanExecuteChanged<object>();
                    }
                }
            }
        }

        /// <summary>
        /// Starts false, so Commit stays disabled until a binding has validated at least one
        /// property.
        /// </summary>
        private bool Validated
        {
            get { return _Validated; }
            set
            {
                if (_Validated != value)
                {
                    _Validated = value;
                    if (CommitCommand != null)
                    {
                        CommitCommand.RaiseCanExecuteChanged<object>();
                    }
                }
            }
        }

        public ItemViewModel(TEntity item)
            : base(item)
        {
            // Resolved once per instance; if the factory returns null, the indexer reports no
            // errors and Validated never turns true.
            _Validation = ServiceLocator.Current.GetInstance<IValidationFactory>().Create<TEntity>();
            _CommitCommand = new DelegateCommand<object>(OnCommit, CanCommit);
            _CancelCommand = new DelegateCommand<object>(OnCancel, CanCancel);
        }

        protected virtual void OnCommit(object @var)
        {
            using (var uow = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<TEntity>(uow);

                repository.Save(base.Item);
                uow.Commit();
                // Subscribers receive the saved entity only after the unit of work has committed.
                RaiseEvent<CommitEvent<TEntity>>();
            }
        }

        protected virtual bool CanCommit(object @var)
        {
            return Dirty && Validated;
        }

        protected virtual void OnCancel(object @var)
        {
            using (var uow = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<TEntity>(uow);

                repository.Restore(base.Item);
                // Announces every public property of TEntity so bindings re-read the restored
                // values and query validation again.
                RaisePropertyChanged(new List<PropertyInfo>(typeof(TEntity).GetProperties()).Select(p => p.Name));
                Dirty = false;
                Validated = false;
                // No Commit is called on the unit of work here; it is disposed after the event.
                RaiseEvent<CancelEvent<TEntity>>();
            }
        }

        protected virtual bool CanCancel(object @var)
        {
            return true;
        }

        private void RaiseEvent<TEvent>()
            where TEvent : CompositePresentationEvent<TEntity>, new()
        {
            // Looked up on each call; with no aggregator, nothing is published.
            IEventAggregator _EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            if (_EventAggregator != null)
            {
                TEvent compEvent = _EventAggregator.GetEvent<TEvent>() as TEvent;

                compEvent.Publish(base.Item);
            }
        }

        #region IDataErrorInfo

        /// <summary>
        /// No object-level error is reported; all messages are per property.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                return null;
            }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                if (Validation != null)
                {
                    // Example: Name fails, so the set holds Name and Validated is false; once Name
                    // passes, it is removed, the set is empty and Validated turns true.
                    IValidationState result = Validation.Validate(base.Item, propertyName);

                    // Validated is true only while no validated property remains invalid.
                    if (result.Valid)
                    {
                        _InvalidProperties.Remove(propertyName);
                    }
                    else
                    {
                        _InvalidProperties.Add(propertyName);
                    }
                    Validated = _InvalidProperties.Count == 0;
                    return result.Message;
                }

                return string.Empty;
            }
        }

        #endregion
    }
}
