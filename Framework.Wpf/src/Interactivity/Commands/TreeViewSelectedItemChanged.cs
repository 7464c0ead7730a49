using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Framework.Interactivity.Behaviors;

namespace Framework.Interactivity.Commands
{
    /// <summary>
    /// Exposes a SelectedItemChanged command that you can bind to in Xaml.
    /// </summary>
    public static class TreeViewSelectedItemChanged
    {
        /// <summary>
        /// One behavior per tree view is cached in this private attached property, so the Command
        /// and CommandParameter setters configure the same behavior. Its registered name differs
        /// from the name used for the item-level behavior.
        /// </summary>
        private static readonly DependencyProperty SelectedItemChangedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("SelectedItemChangedCommandBehavior", typeof(TreeViewSelectedItemChangedCommandBehavior), 
            typeof(TreeViewSelectedItemChanged), null);

        /// <summary>
        /// The Command dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(TreeViewSelectedItemChanged), 
            new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// Sets the command that will be executed when the selected item of the tree view changes.
        /// </summary>
        /// <param name="treeView">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <param name="command">
        /// The command to attach to the selected item changed event.
        /// </param>
        public static void SetCommand(TreeView treeView, ICommand command)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            treeView.SetValue(CommandProperty, command);
        }

        /// <summary>
        /// Gets the command that will be executed when the selected item of the tree view changes.
        /// </summary>
        /// <param name="treeView">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <returns>
        /// The command attached to the selected item changed event.
        /// </returns>
        public static ICommand GetCommand(TreeView treeView)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            return treeView.GetValue(CommandProperty) as ICommand;
        }

        /// <summary>
        /// The CommandParameter dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(TreeViewSelectedItemChanged), 
            new PropertyMetadata(OnSetCommandParameterCallback));

        /// <summary>
        /// Sets the parameter passed to the command when the selected item of the tree view changes.
        /// </summary>
        /// <param name="treeView">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <param name="parameter">
        /// The value for attached property.
        /// </param>
        public static void SetCommandParameter(TreeView treeView, object parameter)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            treeView.SetValue(CommandParameterProperty, parameter);
        }

        /// <summary>
        /// Gets the parameter passed to the command when the selected item of the tree view changes.
        /// </summary>
        /// <param name="treeView">
        /// The dependency object that the command is attaching to.
        /// </param>
        /// <returns>
        /// The command parameter attached to the selected item changed event.
        /// </returns>
        public static object GetCommandParameter(TreeView treeView)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            return treeView.GetValue(CommandParameterProperty);
        }
        #region Private Members

        /// <summary>
        /// Runs on every change of Command, including clearing it. A value that is not an ICommand
        /// reaches the behavior as null. Only TreeView targets are wired; any other element is
        /// ignored without error.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var selector = dependencyObject as TreeView;
            if (selector != null)
            {
                TreeViewSelectedItemChangedCommandBehavior behavior = GetOrCreateBehavior(selector);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        /// <summary>
        /// Pushes the parameter into the same cached behavior, so Command and CommandParameter may
        /// be set in either order. Setting only the parameter still creates the behavior, with no
        /// command yet.
        /// </summary>
        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var selector = dependencyObject as TreeView;
            if (selector != null)
            {
                TreeViewSelectedItemChangedCommandBehavior behavior = GetOrCreateBehavior(selector);
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// Creates the behavior on first use and keeps it on the tree view. Later calls return the
        /// stored instance, so a tree view never gets a second behavior for this event.
        /// </summary>
        private static TreeViewSelectedItemChangedCommandBehavior GetOrCreateBehavior(TreeView treeView)
        {
            var behavior = treeView.GetValue(SelectedItemChangedCommandBehaviorProperty) as TreeViewSelectedItemChangedCommandBehavior;
            if (behavior == null)
            {
                behavior = new TreeViewSelectedItemChangedCommandBehavior(treeView);
                treeView.SetValue(SelectedItemChangedCommandBehaviorProperty, behavior);
            }

            return behavior;
        }

        #endregion
    }
}
