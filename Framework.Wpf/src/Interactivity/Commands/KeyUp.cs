/*
 * Attached properties that bind a command and parameter to any Control's KeyUp event from markup.
 * Each property's change callback lazily creates one ControlKeyUpCommandBehavior per control,
 * caches it in a private attached property and pushes the new value onto it. Because both
 * callbacks reach the same cached behavior, Command and CommandParameter can be set in either
 * order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Framework.Interactivity.Behaviors;

namespace Framework.Interactivity.Commands
{
    public static class KeyUp
    {
        /// <summary>
        /// Caches the per-control behavior; registered without metadata, so it starts as null until
        /// the first callback creates the behavior.
        /// </summary>
        private static readonly DependencyProperty KeyUpCommandBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "KeyUpCommandBehavior",
                typeof(ControlKeyUpCommandBehavior),
                typeof(KeyUp), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(
                "Command",
                typeof(ICommand), typeof(KeyUp),
                new PropertyMetadata(OnSetCommandCallback));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached(
                "CommandParameter",
                typeof(Object),
                typeof(KeyUp),
                new PropertyMetadata(OnSetCommandParameterCallback)
            );

        public static void SetCommand(Control control, ICommand command)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            control.SetValue(CommandProperty, command);
        }

        public static ICommand GetCommand(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            // A stored value that is not an ICommand reads back as null.
            return control.GetValue(CommandProperty) as ICommand;
        }

        public static void SetCommandParameter(Control control, Object parameter)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            control.SetValue(CommandParameterProperty, parameter);
        }

        public static Object GetCommandParameter(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("selector");
            }

            return control.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Fires only when the value changes; targets that are not a Control are skipped silently.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = dependencyObject as Control;

            if (control != null)
            {
                var behavior = GetOrCreateBehavior(control);

                // Setting the property to null keeps the behavior attached but gives it no
                // command.
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = dependencyObject as Control;

            if (control != null)
            {
                var behavior = GetOrCreateBehavior(control);

                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// Ensures a single KeyUp subscription per control, since a second call returns the cached
        /// instance.
        /// </summary>
        private static ControlKeyUpCommandBehavior GetOrCreateBehavior(Control control)
        {
            var behavior = control.GetValue(KeyUpCommandBehaviorProperty) as ControlKeyUpCommandBehavior;

            if (behavior == null)
            {
                behavior = new ControlKeyUpCommandBehavior(control);
                control.SetValue(KeyUpCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
