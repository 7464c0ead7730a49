/*
 * Runs a bound command whenever the wrapped control raises MouseDoubleClick. The constructor
 * subscribes once, and the command and parameter it executes are the Command and CommandParameter
 * properties inherited from the Prism base.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class ControlMouseDoubleClickCommandBehavior : CommandBehaviorBase<Control>
    {
        #region Constructor(s)

        public ControlMouseDoubleClickCommandBehavior(Control control)
            : base(control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            control.MouseDoubleClick += OnMouseDoubleClick;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The mouse event arguments are dropped, so the command cannot tell which button was used.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
