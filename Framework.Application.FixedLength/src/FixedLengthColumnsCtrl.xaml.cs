/*
 * Code-behind for a WPF control; construction just loads its XAML layout through
 * InitializeComponent, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace Framework.Application.FixedLength
{
    public partial class FixedLengthColumnsCtrl
    {
        public FixedLengthColumnsCtrl()
        {
            InitializeComponent();
        }
    }
}
