/*
 * Code-behind for the weekly schedule page; it only loads its XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Interaction logic for ScheduleWeeklyView.xaml
    /// </summary>
    public partial class ScheduleWeeklyView : UserControl
    {
        public ScheduleWeeklyView()
        {
            this.InitializeComponent();
        }
    }
}
