/*
 * Holds ribbon command items and refreshes their execution status when asked.
 */
using Framework.Interactivity;

namespace Framework.Presentation
{
    public interface IRibbonApplicationMenuModel : IViewModel
    {
        RibbonCommandItemCollection Commands { get; }

        void UpdateCommandExecutionStatus();
    }
}
