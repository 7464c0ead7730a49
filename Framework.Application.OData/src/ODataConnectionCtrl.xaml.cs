/*
 * Code-behind for a XAML-defined control whose constructor just builds its markup-declared
 * content.
 */
using System.Windows;

namespace Framework.Application.OData
{
    /// <summary>
    /// ODataConnectionCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ODataConnectionCtrl
    {
        public ODataConnectionCtrl()
        {
            // Builds the XAML-declared elements, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
