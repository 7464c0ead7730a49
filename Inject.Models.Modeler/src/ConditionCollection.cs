/*
 * Holds the conditions of one filter, setting each inserted condition's Filter to that filter and
 * keeping conjunctions consistent: the first entry has none, and a later entry without one gets
 * AND. The copy constructor fills the new list with clones of another collection's conditions.
 */
using System.Xml.Serialization;
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class ConditionCollection : ObservableList<Condition>
    {
        private readonly Filter _Parent;

        [XmlIgnore]
        protected Filter Parent
        {
            get
            {
                return _Parent;
            }
        }

        public ConditionCollection(Filter parent)
        {
            _Parent = parent;
        }

        public ConditionCollection(Filter parent, ConditionCollection original)
            : this(parent)
        {
            CopyFrom(original);
        }

        private void CopyFrom(ConditionCollection original)
        {
            foreach (Condition condition in original)
                base.Add(condition.Clone());
        }

        protected override void InsertItem(int index, Condition item)
        {
            // The base insert runs first so that Count and this[1] already show the new list when
            // the first-entry case adjusts the entry it displaced.
            base.InsertItem(index, item);
            if (item != null)
            {
                item.Filter = Parent;
                if (index > 0 && item.Conjunction == ConjunctionType.None)
                    item.Conjunction = ConjunctionType.And;
                // A new first entry has nothing before it, and the one it displaces is joined
                // with AND unless it carries a link.
                if (index == 0)
                {
                    item.Conjunction = ConjunctionType.None;
                    if (Count > 1 && this[1] != null && this[1].Conjunction == ConjunctionType.None)
                        this[1].Conjunction = ConjunctionType.And;
                }
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            // The entry that moves to the front loses its link; removing A from [A, AND B] leaves
            // B with None.
            if (index == 0 && Count > 0)
                this[0].Conjunction = ConjunctionType.None;
        }
    }
}
