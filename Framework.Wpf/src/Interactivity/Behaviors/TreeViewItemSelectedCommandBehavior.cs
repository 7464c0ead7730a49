/*
 * Runs a bound command when the wrapped TreeViewItem raises Selected. The constructor subscribes
 * once, and the command and parameter come from the Prism base properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class TreeViewItemSelectedCommandBehavior : CommandBehaviorBase<TreeViewItem>
    {
        #region Constructor(s)

        public TreeViewItemSelectedCommandBehavior(TreeViewItem treeViewItem)
            : base(treeViewItem)
        {
            if (treeViewItem == null)
            {
                throw new ArgumentNullException("treeViewItem");
            }

            treeViewItem.Selected += OnSelected;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Selected is a bubbling routed event and the source is not checked, so selecting a nested
        /// child item also runs this item's command.
        /// </summary>
        private void OnSelected(object sender, RoutedEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
