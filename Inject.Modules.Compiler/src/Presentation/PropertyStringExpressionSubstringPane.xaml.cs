/*
 * Code-behind for a WPF user control that only loads its XAML markup; its layout and bindings are
 * declared there, not in code.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class PropertyStringExpressionSubstringPane : UserControl
    {
        #region fields
        #endregion

        #region constructors and destructor
        public PropertyStringExpressionSubstringPane()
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
