/*
 * Extends the delegate base with a task and an event, both fixed at construction. Equality and
 * hashing depend only on the concrete type, so two triggers of the same class compare equal
 * whatever their target, label, task or event.
 */
using System;

namespace Framework.Application.Data
{
    public abstract class Trigger<TTarget> : Delegate<TTarget>, ITrigger
        where TTarget : class, IDataElement
    {
        #region Declarations

        private readonly TriggerTask _Task;
        private readonly TriggerEvent _Event;

        public TriggerTask Task
        {
            get { return _Task; }
        }

        public TriggerEvent Event
        {
            get { return _Event; }
        }

        #endregion
        #region Connectivity

        protected Trigger(TTarget target, TriggerTask task, TriggerEvent evt, string label, int priority)
            : base(target, label, priority)
        {
            _Task = task;
            _Event = evt;
        }

        #endregion
        #region IEquatable Members

        public bool Equals(ITrigger other)
        {
            if (other == null)
                return false;
            
            // Comparing hash codes means only the runtime type name is compared; no field is.
            return other.GetHashCode() == GetHashCode();
        }

        #endregion
        #region Object Overrides

        public override string ToString()
        {
            // Target must not be null, because its Name is read to build the text used in every
            // log entry.
            return string.Format("{0} : {1}", Label, Target.Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ITrigger);
        }

        public override int GetHashCode()
        {
            return GetType().AssemblyQualifiedName.GetHashCode();
        }

        #endregion
    }
}
