/*
 * Holds ribbon command items in a collection that the protected constructor creates empty for
 * derived types or callers to fill, and lets callers have every item's command raise its
 * can-execute change in one call.
 */
using Framework.Interactivity;

namespace Framework.Presentation
{
    using Microsoft.Practices.Prism.Events;

    public class RibbonApplicationMenuModel : ViewModel, IRibbonApplicationMenuModel
    {
        protected readonly RibbonCommandItemCollection _Commands;

        protected RibbonApplicationMenuModel()
        {
            _Commands = new RibbonCommandItemCollection();
        }

        public RibbonCommandItemCollection Commands
        {
            get { return _Commands; }
        }

        public virtual void UpdateCommandExecutionStatus()
        {
            foreach (var item in Commands)
            {
                item.Command.RaiseCanExecuteChanged<object>();
            }
        }
    }
}
