/*
 * Attached properties that bind a command and parameter to any Control's MouseDown event from
 * markup. Each property's change callback lazily creates one ControlMouseDownCommandBehavior per
 * control, stores it in a private attached property and writes the new value onto it. Command and
 * CommandParameter can be set in either order because both callbacks share the cached behavior.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Framework.Interactivity.Behaviors;

namespace Framework.Interactivity.Commands
{
    public static class MouseDown
    {
        /// <summary>
        /// Per-control behavior cache; registered without metadata, so it is null until the first
        /// callback fills it.
        /// </summary>
        private static readonly DependencyProperty MouseDownCommandBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "MouseDownCommandBehavior",
                typeof(ControlMouseDownCommandBehavior),
                typeof(MouseDown), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(
                "Command",
                typeof(ICommand), typeof(MouseDown),
                new PropertyMetadata(OnSetCommandCallback));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached(
                "CommandParameter",
                typeof(Object),
                typeof(MouseDown),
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
        /// Called only on an actual change; non-Control targets are ignored without error.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = dependencyObject as Control;

            if (control != null)
            {
                var behavior = GetOrCreateBehavior(control);

                // Setting the property to null leaves the behavior subscribed but without a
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
        /// Guarantees one MouseDown subscription per control: once cached, the existing behavior is
        /// reused.
        /// </summary>
        private static ControlMouseDownCommandBehavior GetOrCreateBehavior(Control control)
        {
            var behavior = control.GetValue(MouseDownCommandBehaviorProperty) as ControlMouseDownCommandBehavior;

            if (behavior == null)
            {
                behavior = new ControlMouseDownCommandBehavior(control);
                control.SetValue(MouseDownCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
