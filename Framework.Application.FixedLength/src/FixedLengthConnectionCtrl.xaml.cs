/*
 * Code-behind for a WPF connection control whose constructor only loads the markup-defined layout
 * through InitializeComponent.
 */
using System.Windows;
using Framework.Application.Data;
using Framework.Application.FixedLength.Properties;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace Framework.Application.FixedLength
{
    public partial class FixedLengthConnectionCtrl
    {
        public FixedLengthConnectionCtrl()
        {
            InitializeComponent();
        }
    }
}
