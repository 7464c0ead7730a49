/*
 * Base for data elements that carry an identifier and a trigger collection owned by the element,
 * through which triggers are raised and queried.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public abstract class DataElement<T> : Element<T>, IDataElement<T>
        where T : class, IDataElement, IElement
    {
        private readonly TriggerCollection<T> _Triggers;

        public string Identifier { get; set; }

        /// <summary>
        /// The trigger collection is not serialized through this property, and its instance is
        /// never replaced after construction.
        /// </summary>
        [XmlIgnore]
        public TriggerCollection<T> Triggers
        {
            get { return _Triggers; }
        }

        public DataElement()
        {
            _Triggers = new TriggerCollection<T>(this);
        }

        protected DataElement(DataElement<T> original)
            : base(original)
        {
            Identifier = original.Identifier;
            // The clone owns its trigger collection, which holds the original's triggers.
            _Triggers = new TriggerCollection<T>(this, original.Triggers);
        }
        
        /// <summary>
        /// RaiseTriggers and CanInvoke pass the task and event straight to the trigger collection.
        /// </summary>
        public void RaiseTriggers(TriggerTask task, TriggerEvent evt, object sender, object arg)
        {
            Triggers.Invoke(task, evt, sender, arg);
        }

        public bool CanInvoke(TriggerTask task, TriggerEvent evt)
        {
            return Triggers.CanInvoke(task, evt);
        }

        public IEnumerable<ITrigger> GetTriggers()
        {
            return _Triggers;
        }
    }
}
