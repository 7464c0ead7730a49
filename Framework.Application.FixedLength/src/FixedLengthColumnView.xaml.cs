/*
 * Code-behind for a WPF view; its constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using Framework.Application.Data;
using Framework.Application.FixedLength.Properties;

namespace Framework.Application.FixedLength
{
    public partial class FixedLengthColumnView
    {
        public FixedLengthColumnView()
        {
            InitializeComponent();
        }
    }
}
