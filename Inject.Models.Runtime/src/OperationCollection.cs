/*
 * Holds a phase's operations and keeps each operation's Phase pointing at the phase that owns it.
 */
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public class OperationCollection : ElementCollection<Phase, Operation>
    {
        public OperationCollection(Phase parent)
            : base(parent)
        {
        }

        public OperationCollection(Phase parent, OperationCollection original)
            : base(parent, original)
        {
        }

        private void RemoveOperation(Operation classifier)
        {
        }

        protected override void InsertItem(Phase parent, Operation item)
        {
            // An operation that already belongs to a phase is first removed from that phase's
            // list, so adding it here moves it rather than sharing it.
            if (item.Phase != null)
            {
                item.Phase.Operations.Remove(item);
            }

            item.Phase = parent;
        }

        protected override void RemoveItem(int index)
        {
            RemoveOperation(this[index]);
            base.RemoveItem(index);
        }
    }
}
