/*
 * Runs a bound command each time the wrapped control raises MouseDown, for any mouse button. The
 * constructor subscribes once, and the MouseDown attached-property class sets Command and
 * CommandParameter on the Prism base.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class ControlMouseDownCommandBehavior : CommandBehaviorBase<Control>
    {
        #region Constructor(s)

        public ControlMouseDownCommandBehavior(Control control)
            : base(control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            control.MouseDown += OnMouseDown;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The button and position in the event arguments are ignored, so the command receives only
        /// the stored CommandParameter.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
