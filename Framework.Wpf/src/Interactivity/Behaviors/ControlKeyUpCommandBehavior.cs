/*
 * Runs a bound command each time the wrapped control raises KeyUp, for any key. The constructor
 * subscribes once, and the KeyUp attached-property class sets Command and CommandParameter on the
 * Prism base.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class ControlKeyUpCommandBehavior : CommandBehaviorBase<Control>
    {
        #region Constructor(s)

        public ControlKeyUpCommandBehavior(Control control)
            : base(control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            control.KeyUp += OnKeyUp;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The key event arguments are not passed on, so the command sees only the stored
        /// CommandParameter.
        /// </summary>
        private void OnKeyUp(object sender, RoutedEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
