using System.Windows.Controls;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Interaction logic for ScheduleDailyView.xaml
    /// </summary>
    public partial class ScheduleDailyView : UserControl
    {
        /// <summary>
        /// Loads the control's layout from the matching XAML file.
        /// </summary>
        public ScheduleDailyView()
        {
            this.InitializeComponent();
        }
    }
}
