namespace Framework.Application.Data
{
    using Framework.Collections;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Serialization;

    /// <summary>
    /// Provides functionally to invoke triggers.
    /// </summary> 
    public class TriggerCollection<TTarget> : ObservableList<Trigger<TTarget>> where TTarget : class, IDataElement
    {
        /// <summary>
        /// Set once in the constructor and never replaced; a copy made by the cloning constructor
        /// takes the target it is given.
        /// </summary>
        private readonly IDataElement _Target;

        /// <summary>
        /// Excluded from XML serialization so that serializing the collection does not write out
        /// the owning element.
        /// </summary>
        [XmlIgnore]
        protected IDataElement Target
        {
            get { return _Target; }
        }

        /// <summary>
        /// Creates a new Instance of <see cref="TriggerCollection{TTarget}"/>.
        /// </summary>
        public TriggerCollection(IDataElement target)
        {
            // A null target is not rejected here.
            _Target = target;
        }

        /// <summary>
        /// Clones a new Instance of <see cref="TriggerCollection{TTarget}"/> from the original, for
        /// the given target.
        /// </summary>
        public TriggerCollection(IDataElement target, TriggerCollection<TTarget> original)
            : this(target)
        {
            foreach (var trigger in original)
                Add(trigger);
        }

        /// <summary>
        /// Runs every trigger whose Event equals evt and whose Task holds every bit of task, in
        /// ascending Priority. For example, a trigger with Task Save (Insert | Update = 6) runs for
        /// task Insert (2) because 6 &amp; 2 == 2, but not for Init (7) because 6 &amp; 7 is 6.
        /// OrderBy is stable, so triggers with equal priority run in insertion order.
        /// </summary>
        public void Invoke(TriggerTask task, TriggerEvent evt, object sender, object arg)
        {
            var triggers = from t in Items
                           where t.Event == evt && (t.Task & task) == task
                           orderby t.Priority
                           select t;

            // The query is evaluated lazily here, so the collection must not be changed by a
            // trigger while this loop runs.
            foreach (var trigger in triggers)
                trigger.Invoke(sender, arg);
        }

        /// <summary>
        /// Determines if a trigger of task and kind exists.
        /// </summary>
        public bool CanInvoke(TriggerTask task, TriggerEvent evt)
        {
            // Uses the same Event and Task match as Invoke but ignores priority and stops at the
            // first match.
            return Items.Any(t => t.Event == evt && (t.Task & task) == task);
        }

        /// <summary>
        /// Raised before a System.Collections.ObjectModel.ObservableCollection(Of T) item is inserted.
        /// </summary>
        /// <param name="index">
        /// The index at which to insert item.
        /// </param>
        /// <param name="item">
        /// The object to insert.
        /// </param>
        protected override void InsertItem(int index, Trigger<TTarget> item)
        {
            // Null items are silently dropped instead of being inserted.
            if (item != null)
            {
                // A singleton trigger that equals one already present is ignored. SingleOrDefault
                // throws if two or more existing entries equal it, so at most one equal entry may
                // be present.
                if (item.Singleton && (from t in this
                                       where item.Equals(t)
                                       select t).SingleOrDefault() != null)
                    return;
                base.InsertItem(index, item);
            }
        }
    }
}
