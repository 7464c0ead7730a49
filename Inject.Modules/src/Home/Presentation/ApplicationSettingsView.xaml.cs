using System.Windows.Controls;

namespace Inject.Modules.Home.Presentation
{
    /// <summary>
    /// Edits the application settings through an IApplicationSettingsViewModel.
    /// </summary>
    public partial class ApplicationSettingsView : UserControl
    {
        public ApplicationSettingsView()
        {
            InitializeComponent();
        }
    }
}
