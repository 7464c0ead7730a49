/*
 * Runs a bound command whenever a TreeView raises SelectedItemChanged. The constructor subscribes
 * once, and the command and parameter come from the Prism base's Command and CommandParameter
 * properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Interactivity.Behaviors
{
    public class TreeViewSelectedItemChangedCommandBehavior : CommandBehaviorBase<TreeView>
    {
        #region Constructor(s)

        public TreeViewSelectedItemChangedCommandBehavior(TreeView treeView)
            : base(treeView)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            treeView.SelectedItemChanged += OnSelectedItemChanged;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The old and new selected items carried by the event are ignored, so the command sees
        /// only the stored CommandParameter.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedEventArgs e)
        {
            ExecuteCommand();
        }

        #endregion
    }
}
