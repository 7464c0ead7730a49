/*
 * Exposes Command and CommandParameter attached properties that bind a command to a DataGrid's
 * BeginningEdit event. Each property's change callback fetches or lazily creates a single behavior
 * for the grid, kept in a private attached property, and pushes the new value onto it. The
 * behavior then hooks BeginningEdit and executes the command whenever an edit starts.
 */
using Framework.Interactivity.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Framework.Interactivity.Commands
{
    public static class DatagridBeginningEdit
    {
        public static void SetCommand(DataGrid dataGrid, ICommand command)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            // SetValue triggers the registered change callback, and that callback creates and
            // updates the behavior, so setting the value this way is required.
            dataGrid.SetValue(CommandProperty, command);
        }


        public static ICommand GetCommand(DataGrid dataGrid)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            return dataGrid.GetValue(CommandProperty) as ICommand;
        }


        public static void SetCommandParameter(DataGrid dataGrid, object parameter)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            // Each BeginningEdit event replaces the behavior's parameter with the event args
            // before executing, so this value does not survive the first edit.
            dataGrid.SetValue(CommandParameterProperty, parameter);
        }


        public static object GetCommandParameter(DataGrid dataGrid)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            return dataGrid.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Behavior that will connect a DataGrid's BeginningEdit event to an
        /// ICommand. Register it on a DataGrid control
        /// </summary>
        private static readonly DependencyProperty BeginningEditCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("BeginningEditCommandBehavior", typeof(DatagridBeginningEditCommandBehavior), typeof(DatagridBeginningEdit), null);

        /// <summary>
        /// Registering a Command of type ICommand on a DataGrid control.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(DatagridBeginningEdit), new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// Registering a CommandParameter of type object on a DataGrid control.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(DatagridBeginningEdit), new PropertyMetadata(OnSetCommandParameterCallback));

        /// <summary>
        /// Runs when the Command value changes, and targets that are not a DataGrid are skipped.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            DataGrid browser = dependencyObject as DataGrid;
            if (browser != null)
            {
                DatagridBeginningEditCommandBehavior behavior = GetOrCreateBehavior(browser);
                // Setting the property to null clears the command, but the behavior keeps
                // listening to BeginningEdit.
                behavior.Command = e.NewValue as ICommand;
            }
        }


        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            DataGrid listBox = dependencyObject as DataGrid;
            if (listBox != null)
            {
                DatagridBeginningEditCommandBehavior behavior = GetOrCreateBehavior(listBox);
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// The first callback for a grid finds no behavior, since the attached property starts
        /// empty, then builds one that subscribes to BeginningEdit and saves it; each later
        /// callback for that grid reuses the saved instance, so one grid never gets two handlers
        /// this way.
        /// </summary>
        private static DatagridBeginningEditCommandBehavior GetOrCreateBehavior(DataGrid dataGrid)
        {
            DatagridBeginningEditCommandBehavior behavior = dataGrid.GetValue(BeginningEditCommandBehaviorProperty) as DatagridBeginningEditCommandBehavior;
            if (behavior == null)
            {
                behavior = new DatagridBeginningEditCommandBehavior(dataGrid);
                // Saving the behavior on the grid lets later callbacks find the same instance.
                dataGrid.SetValue(BeginningEditCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
