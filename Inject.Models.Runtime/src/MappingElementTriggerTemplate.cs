/*
 * Wraps a mapping element trigger in a dynamic view model that exposes its factory's Type. It also
 * gives mapping elements their own trigger collection, serialized as one Trigger element per item
 * and copied for clones.
 */
using System.Xml.Serialization;
using Framework.Application.Data;
using Framework.Presentation;

namespace Inject.Models.Runtime
{
    public class MappingElementTriggerTemplate<TTarget, TMapping> : DynamicObjectViewModel<MappingElementTrigger<TTarget, TMapping>>,
        IMappingElementTriggerTemplate<TTarget, TMapping>
        where TTarget : class, IDataElement
        where TMapping : IMappingElement
    {
        public MappingElementTriggerTemplate(MappingElementTrigger<TTarget, TMapping> item)
            : base(item)
        { }

        /// <summary>
        /// Reads the Type of the wrapped trigger's factory on each access.
        /// </summary>
        public System.Type Type
        {
            get { return Item.Factory.Type; }
        }
    }

    public abstract class TriggeredMappingElement<TTarget, TMapping> : MappingElement<TMapping>
        where TTarget : class, IDataElement
        where TMapping : IMappingElement
    {
        private readonly MappingElementTriggerCollection<TTarget, TMapping> _Triggers;

        /// <summary>
        /// Get-only: the collection is created in each constructor, and a clone gets a new
        /// collection owned by it and built from the original's triggers.
        /// </summary>
        [XmlArrayItem(ElementName = "Trigger")]
        public MappingElementTriggerCollection<TTarget, TMapping> Triggers
        {
            get { return _Triggers; }
        }

        protected TriggeredMappingElement(TriggeredMappingElement<TTarget, TMapping> original)
            : base(original)
        {
            _Triggers = new MappingElementTriggerCollection<TTarget, TMapping>(this, original.Triggers);
        }

        protected TriggeredMappingElement()
        {
            _Triggers = new MappingElementTriggerCollection<TTarget, TMapping>(this);
        }
    }
}
