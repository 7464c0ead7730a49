using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Framework.Interactivity.Behaviors;

namespace Framework.Interactivity.Commands
{
    /// <summary>
    /// Exposes a Selected command that you can bind to in Xaml.
    /// </summary>
    public static class TreeViewItemSelected
    {
        /// <summary>
        /// One behavior per tree view item is cached in this private attached property, so the
        /// Command and CommandParameter setters both configure the same behavior instead of each
        /// creating its own.
        /// </summary>
        private static readonly DependencyProperty SelectedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("TreeViewItemSelectedCommandBehavior", typeof(TreeViewItemSelectedCommandBehavior), typeof(TreeViewItemSelected), null);

        /// <summary>
        /// The Command dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(TreeViewItemSelected), new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// Sets the command that will be executed when the tree view item is selected.
        /// </summary>
        /// <param name="treeViewItem">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <param name="command">
        /// The command to attach to the selected event.
        /// </param>
        public static void SetCommand(TreeViewItem treeViewItem, ICommand command)
        {
            if (treeViewItem == null)
            {
                throw new ArgumentNullException("treeViewItem");
            }

            treeViewItem.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the command that will be executed when the tree view item is selected.
        /// </summary>
        /// <param name="treeViewItem">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <returns>
        /// The command attached to the selected event.
        /// </returns>
        public static ICommand GetCommand(TreeViewItem treeViewItem)
        {
            if (treeViewItem == null)
            {
                throw new ArgumentNullException("treeViewItem");
            }

            return treeViewItem.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// The CommandParameter dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(TreeViewItemSelected), new PropertyMetadata(OnSetCommandParameterCallback));

        /// <summary>
        /// Sets the parameter passed to the command when the tree view item is selected.
        /// </summary>
        /// <param name="treeViewItem">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <param name="parameter">
        /// The value for attached property.
        /// </param>
        public static void SetCommandParameter(TreeViewItem treeViewItem, object parameter)
        {
            if (treeViewItem == null)
            {
                throw new ArgumentNullException("treeViewItem");
            }

            treeViewItem.SetValue(CommandParameterProperty, parameter);
        }

        /// <summary>
        /// Gets the parameter passed to the command when the tree view item is selected.
        /// </summary>
        /// <param name="treeViewItem">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <returns>
        /// The command parameter attached to the selected event.
        /// </returns>
        public static object GetCommandParameter(TreeViewItem treeViewItem)
        {
            if (treeViewItem == null)
            {
                throw new ArgumentNullException("treeViewItem");
            }

            return treeViewItem.GetValue(CommandParameterProperty);
        }
        #region Private Members

        /// <summary>
        /// Runs on every change of Command, including clearing it. A value that is not an ICommand
        /// reaches the behavior as null. Targets that are not a TreeViewItem are ignored without
        /// error.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var selector = dependencyObject as TreeViewItem;
            if (selector != null)
            {
                TreeViewItemSelectedCommandBehavior behavior = GetOrCreateBehavior(selector);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Pushes the parameter into the same cached behavior, so Command and CommandParameter may
        /// be set in either order in Xaml. Setting only the parameter still creates the behavior,
        /// with no command yet.
        /// </summary>
        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var selector = dependencyObject as TreeViewItem;
            if (selector != null)
            {
                TreeViewItemSelectedCommandBehavior behavior = GetOrCreateBehavior(selector);
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// Creates the behavior on first use and stores it on the item. Later calls return that
        /// same instance, so an item never has more than one behavior attached.
        /// </summary>
        private static TreeViewItemSelectedCommandBehavior GetOrCreateBehavior(TreeViewItem treeViewItem)
        {
            var behavior = treeViewItem.GetValue(SelectedCommandBehaviorProperty) as TreeViewItemSelectedCommandBehavior;
            if (behavior == null)
            {
                behavior = new TreeViewItemSelectedCommandBehavior(treeViewItem);
                treeViewItem.SetValue(SelectedCommandBehaviorProperty, behavior);
            }

            return behavior;
        }

        #endregion
    }
}
