/*
 * Contract for the shell window's model. It adds a ribbon, a right-pane command and the right
 * flyout's open state to the shell model.
 */
using System.Windows.Input;
using Inject.Modules.Infrastructure;
using Framework.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
    public interface IApplicationShellModel : IShellModel<ICurrentApplicationContext>
    {
        IRibbonViewModel Ribbon { get; }

        ICommand RightPaneCommand { get; }

        bool IsOpenRightFlyout { get; }
    }
}
