/*
 * A text box that marks its LostFocus event handled and skips the base TextBox handling of focus
 * loss.
 */
using System.Windows.Controls;
using System.Windows;
using Framework.Expressions;

namespace Inject.Modules.Compiler.Controls
{
    public class FormulaTextBox : TextBox
    {
        #region Methods
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
