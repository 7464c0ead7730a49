/*
 * Runs each public data operation through the same wrapper around an abstract step that subclasses
 * supply. Each operation checks the entity's permission flag, writes a start trace, raises the
 * Enter triggers, calls the matching Do* method, raises the Leave triggers and writes an end trace
 * with a count. Any exception inside that sequence is logged through Error and rethrown unchanged.
 * The entity and context are set once by the constructor and shared by every operation. Select
 * results reach callers only through DataReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Framework.Application.Infrastructure;
using Framework.Properties;

namespace Framework.Application.Data
{
    /// <summary>
    /// Template for entity adapters. The Can* flags, the empty-input checks, the Enter/Leave
    /// triggers and the logging all wrap the Do* steps.
    /// </summary>
    public abstract class DataAdapter : IDataAdapter
    {
        private readonly IDataEntity _Entity;
        private readonly IDataContext<Guid> _Context;

        protected IDataEntity Entity
        {
            get
            {
                return _Entity;
            }
        }

        protected IDataContext<Guid> Context
        {
            get
            {
                return _Context;
            }
        }

        /// <summary>
        /// Neither argument is checked. A null entity makes every public operation throw
        /// NullReferenceException at its Can* check, which sits outside the try, so nothing is
        /// logged.
        /// </summary>
        protected DataAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            this._Entity = entity;
            _Context = context;
        }

        /// <summary>
        /// The predicate goes to DoSelect unchanged. The count that DoSelect returns is used only
        /// in the end trace.
        /// </summary>
        public void Select(Expression<Func<IItem, Boolean>> where)
        {
            // Returns without raising triggers or logging when the entity does not allow the
            // operation.
            if (!Entity.CanSelect) return;

            try
            {
                // The start trace is written before the Enter triggers. If an Enter trigger
                // throws, DoSelect never runs and the failure is still logged as a select error.
                this.Trace(Entity, Resources.DataAdapterSelectStart, Entity.Name);

                Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.Enter, this, Context);

                // When DoSelect throws, the Leave triggers and DataReceived never fire. The error
                // is logged and rethrown.
                int read = DoSelect(where);

                Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.Leave, this, Context);

                // A null item tells subscribers that the select has finished.
                OnDataReceived(null);

                this.Trace(Entity, Resources.DataAdapterSelectEnd, read, Entity.Name);
            }
            catch (Exception e)
            {
                this.Error(e, Entity, Resources.DataAdapterSelectError, Entity.Name);

                throw;
            }
        }

        /// <summary>
        /// A null sequence makes ToList throw ArgumentNullException before the try, so that failure
        /// is not logged.
        /// </summary>
        public void Insert(IEnumerable<IItem> items)
        {
            if (!Entity.CanInsert) return;

            // Materializes the items once, so a lazy sequence is enumerated only one time and the
            // count is known.
            ICollection<IItem> listOfItems = items.ToList();

            // An empty batch is a no-op: no triggers fire and nothing is logged.
            if (listOfItems.Count == 0) return;

            try
            {
                this.Trace(Entity, Resources.DataAdapterInsertStart, Entity.Name);

                Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.Enter, this, Context);

                DoInsert(listOfItems);

                Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.Leave, this, Context);

                // The end trace reports how many items were handed to DoInsert, not how many rows
                // the subclass actually wrote.
                this.Trace(Entity, Resources.DataAdapterInsertEnd, listOfItems.Count, Entity.Name);
            }
            catch (Exception e)
            {
                this.Error(e, Entity, Resources.DataAdapterInsertError, Entity.Name);

                throw;
            }
        }

        /// <summary>
        /// Follows the same steps as Insert, using CanUpdate, the update triggers and the update
        /// messages.
        /// </summary>
        public void Update(IEnumerable<IItem> items)
        {
            if (!Entity.CanUpdate) return;

            ICollection<IItem> listOfItems = items.ToList();

            if (listOfItems.Count == 0) return;

            try
            {
                this.Trace(Entity, Resources.DataAdapterUpdateStart, Entity.Name);

                Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.Enter, this, Context);

                DoUpdate(listOfItems);

                Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.Leave, this, Context);

                // For example, three items passed in give a count of 3 in this trace, even if
                // DoUpdate changed fewer.
                this.Trace(Entity, Resources.DataAdapterUpdateEnd, listOfItems.Count, Entity.Name);
            }
            catch (Exception e)
            {
                this.Error(e, Entity, Resources.DataAdapterUpdateError, Entity.Name);

                throw;
            }
        }

        /// <summary>
        /// Deletes by explicit items, with the same materialize and empty-batch rules as Insert and
        /// Update.
        /// </summary>
        public void Delete(IEnumerable<IItem> items)
        {
            if (!Entity.CanDelete) return;

            ICollection<IItem> listOfItems = items.ToList();

            if (listOfItems.Count == 0) return;

            try
            {
                this.Trace(Entity, Resources.DataAdapterDeleteStart, Entity.Name);

                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Enter, this, Context);

                DoDelete(listOfItems);

                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Leave, this, Context);

                this.Trace(Entity, Resources.DataAdapterDeleteEnd, listOfItems.Count, Entity.Name);
            }
            catch (Exception e)
            {
                this.Error(e, Entity, Resources.DataAdapterDeleteError, Entity.Name);

                throw;
            }
        }

        /// <summary>
        /// Has no empty-input check because a predicate has no count. The end trace uses the number
        /// DoDelete returns.
        /// </summary>
        public void Delete(Expression<Func<IItem, Boolean>> where)
        {
            if (!Entity.CanDelete) return;

            try
            {
                this.Trace(Entity, Resources.DataAdapterDeleteStart, Entity.Name);

                // This overload passes a null context to the triggers, unlike the item-based
                // overloads.
                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Enter, this, null);

                Int32 changes = DoDelete(where);

                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Leave, this, null);

                this.Trace(Entity, Resources.DataAdapterDeleteEnd, changes, Entity.Name);
            }
            catch (Exception e)
            {
                this.Error(e, Entity, Resources.DataAdapterDeleteError, Entity.Name);

                throw;
            }
        }

        /// <summary>
        /// Empty here. Subclasses that hold resources override it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public event Action<IItem> DataReceived;

        /// <summary>
        /// With no subscribers the item is dropped without error.
        /// </summary>
        protected virtual void OnDataReceived(IItem item)
        {
            if (DataReceived != null)
                DataReceived(item);
        }

        /// <summary>
        /// Returns the number of items read. The base uses it only for logging.
        /// </summary>
        protected abstract Int32 DoSelect(Expression<Func<IItem, Boolean>> where);

        protected abstract void DoInsert(ICollection<IItem> items);

        protected abstract void DoUpdate(ICollection<IItem> items);

        protected abstract void DoDelete(ICollection<IItem> items);

        /// <summary>
        /// Returns the number of items removed. The base uses it only for logging.
        /// </summary>
        protected abstract Int32 DoDelete(Expression<Func<IItem, Boolean>> where);
    }
}
