using System.Windows.Controls;

namespace Inject.Modules.Home.Presentation
{
    /// <summary>
    /// A button for each of its view model's commands: the windows and the help menus.
    /// </summary>
    public partial class CommandListView : UserControl
    {
        public CommandListView()
        {
            InitializeComponent();
        }
    }
}
