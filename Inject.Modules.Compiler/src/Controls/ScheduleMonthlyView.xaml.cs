/*
 * Code-behind for the monthly schedule page; it only loads its XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Interaction logic for ScheduleMonthlyView.xaml
    /// </summary>
    public partial class ScheduleMonthlyView : UserControl
    {
        public ScheduleMonthlyView()
        {
            this.InitializeComponent();
        }
    }
}
