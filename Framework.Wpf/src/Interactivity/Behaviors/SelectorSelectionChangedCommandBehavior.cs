/*
 * Runs a bound command whenever a Selector such as a ListBox or ComboBox raises SelectionChanged.
 * The constructor subscribes once, and the executed command and its parameter come from the
 * Command and CommandParameter properties of the Prism base.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class SelectorSelectionChangedCommandBehavior : CommandBehaviorBase<Selector>
    {
        #region Constructor(s)

        public SelectorSelectionChangedCommandBehavior(Selector selector)
            : base(selector)
        {
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            selector.SelectionChanged += OnSelectionChanged;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The added and removed items are not passed on, so the command gets only the stored
        /// CommandParameter.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
