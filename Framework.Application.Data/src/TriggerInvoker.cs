namespace Framework.Application.Data
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Provides suppport for invoking triggers in a prioritized order.
    /// </summary>
    public sealed class TriggerInvoker
    {
        /// <summary>
        /// The trigger list is fixed when the invoker is built. Triggers added to the elements
        /// later are not picked up.
        /// </summary>
        private readonly List<ITrigger> _Triggers;

        /// <summary>
        /// Determines if a trigger of task and kind exists.
        /// </summary>
        public bool CanInvoke { get { return _Triggers.Count > 0; } }

        /// <summary>
        /// Creates a new Instance of <see cref="TriggerInvoker"/>.
        /// </summary>
        public TriggerInvoker(IDataElement element, TriggerTask task, TriggerEvent evt)
        {
            // Uses the same Event and Task subset match as TriggerCollection.Invoke, then sorts by
            // ascending Priority.
            _Triggers = element.GetTriggers()
                .Where(t => t.Event == evt && (t.Task & task) == task)
                .OrderBy(t => t.Priority)
                .ToList();
        }

        /// <summary>
        /// Creates a new Instance of <see cref="TriggerInvoker"/>.
        /// </summary>
        public TriggerInvoker(IEnumerable<IDataElement> elements, TriggerTask task, TriggerEvent evt)
        {
            // Merges the triggers of all elements into a single list ordered by priority, so
            // priority decides the order across elements and not the order of the elements.
            _Triggers = elements.SelectMany(e => e.GetTriggers(), (e, t) => new { e, t })
                .Where(a => a.t.Event == evt && (a.t.Task & task) == task)
                .OrderBy(a => a.t.Priority)
                .Select(a => a.t)
                .ToList();
        }

        /// <summary>
        /// Calls each matching trigger in turn. An exception from one trigger stops the triggers
        /// after it.
        /// </summary>
        public void Invoke(object sender, object arg)
        {
            foreach (var trigger in _Triggers)
                trigger.Invoke(sender, arg);
        }
    }
}
