/*
 * Code-behind for a WPF user control that only loads its XAML; its layout and bindings are
 * declared in markup, none in code.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class PropertyStringExpressionTransformView : UserControl
    {
        #region fields
        #endregion

        #region constructors and destructor
        public PropertyStringExpressionTransformView()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        #endregion

        #region methods
        #endregion
    }
}
