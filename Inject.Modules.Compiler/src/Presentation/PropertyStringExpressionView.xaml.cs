/*
 * Code-behind for a WPF user control whose constructor only loads its XAML; layout and bindings
 * live in markup.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class PropertyStringExpressionView : UserControl
    {
        #region fields
        #endregion

        #region constructors and destructor
        public PropertyStringExpressionView()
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
