/*
 * Keeps the triggers of one mapping element, and every insertion passes through InsertItem.
 * Copying clones each trigger of the original and adds the clones one by one. The clones therefore
 * pass the same duplicate check and are bound to the new parent.
 */
using System.Xml.Serialization;

using Framework.Collections;
using System.Linq;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// A trigger list holding at most one trigger per singleton factory, each bound to the owning
    /// mapping.
    /// </summary>
    public class MappingElementTriggerCollection<TTarget, TMapping> : ObservableList<MappingElementTrigger<TTarget, TMapping>>
        where TTarget : class, IDataElement
        where TMapping : IMappingElement
    {
        private readonly MappingElement<TMapping> _Parent;

        [XmlIgnore]
        protected MappingElement<TMapping> Parent
        {
            get { return _Parent; }
        }

        public MappingElementTriggerCollection(MappingElement<TMapping> parent)
        {
            _Parent = parent;
        }

        public MappingElementTriggerCollection(MappingElement<TMapping> parent, MappingElementTriggerCollection<TTarget, TMapping> original)
            : this(parent)
        {
            CopyFrom(original);
        }

        /// <summary>
        /// The copy is owned by the same parent as the original.
        /// </summary>
        public MappingElementTriggerCollection(MappingElementTriggerCollection<TTarget, TMapping> original)
            : this(original.Parent, original)
        {
        }

        protected virtual void CopyFrom(MappingElementTriggerCollection<TTarget, TMapping> original)
        {
            foreach (MappingElementTrigger<TTarget, TMapping> trigger in original)
            {
                Add(trigger.Clone());
            }
        }

        protected override void InsertItem(int index, MappingElementTrigger<TTarget, TMapping> item)
        {
            // Null items and triggers whose singleton factory is already present are silently
            // dropped, so Add may leave Count unchanged.
            if (item != null)
            {
                MappingElementTrigger<TTarget, TMapping> instance = this.FirstOrDefault(t => item.Factory.Equals(t.Factory));
                // Example: when two triggers with equal factories are added, only the first is
                // kept if the factory is a singleton; otherwise both are kept.
                if (instance == null || !item.Factory.Singleton)
                {
                    base.InsertItem(index, item);
                    // Binding to the parent and filling in missing argument keys happen only after
                    // the trigger is in the list. A dropped trigger keeps its previous Element.
                    item.Element = Parent;
                    item.UpdateArguments();
                }
            }
        }
    }
}
