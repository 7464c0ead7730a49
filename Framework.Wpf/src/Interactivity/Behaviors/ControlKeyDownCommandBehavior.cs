/*
 * Runs a bound command each time the wrapped control raises KeyDown, whatever key was pressed. The
 * constructor subscribes once, and Command and CommandParameter on the Prism base are filled in by
 * the KeyDown attached-property class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class ControlKeyDownCommandBehavior : CommandBehaviorBase<Control>
    {
        #region Constructor(s)

        public ControlKeyDownCommandBehavior(Control control)
            : base(control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            control.KeyDown += OnKeyDown;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The key event arguments are ignored, so the command receives only the stored
        /// CommandParameter.
        /// </summary>
        private void OnKeyDown(object sender, RoutedEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
