/*
 * Code-behind for the minutes schedule view, which only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Controls
{
    public partial class ScheduleMinutesView : UserControl
    {
        #region Constructors
        public ScheduleMinutesView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
