/*
 * Code-behind for the hourly schedule page; it loads its XAML through InitializeComponent and
 * holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Inject.Modules.Compiler.Controls;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Interaction logic for ScheduleHourlyView.xaml
    /// </summary>
    public partial class ScheduleHourlyView : UserControl
    {
        public ScheduleHourlyView()
        {
            this.InitializeComponent();
        }
    }
}
