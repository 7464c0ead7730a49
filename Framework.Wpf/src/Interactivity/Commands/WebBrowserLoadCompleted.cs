/*
 * Exposes Command and CommandParameter attached properties that tie a command to a WebBrowser's
 * LoadCompleted event. A change to either property runs its callback, which gets or lazily creates
 * the browser's single behavior, stored in a private attached property, and hands it the new
 * value. The behavior subscribes to LoadCompleted and executes the command after each completed
 * load.
 */
using Framework.Interactivity.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Framework.Interactivity.Commands
{
    public static class WebBrowserLoadCompleted
    {
        public static void SetCommand(WebBrowser webBrowser, ICommand command)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }
            // SetValue triggers the change callback, which is what creates the behavior and passes
            // it the command.
            webBrowser.SetValue(CommandProperty, command);
        }


        public static ICommand GetCommand(WebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }
            return webBrowser.GetValue(CommandProperty) as ICommand;
        }


        public static void SetCommandParameter(WebBrowser webBrowser, object parameter)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }
            // Each LoadCompleted event replaces the behavior's parameter with the navigation args
            // before executing, so this value lasts only until the first finished load.
            webBrowser.SetValue(CommandParameterProperty, parameter);
        }


        public static object GetCommandParameter(WebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }
            return webBrowser.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Behavior that will connect a WebBrowser's LoadCompleted event to an
        /// ICommand. Register it on a WebBrowser control
        /// </summary>
        private static readonly DependencyProperty LoadCompletedCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("LoadCompletedCommandBehavior", typeof(WebBrowserLoadCompletedCommandBehavior), typeof(WebBrowserLoadCompleted), null);

        /// <summary>
        /// Registering a Command of type ICommand on on a WebBrowser control.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(WebBrowserLoadCompleted), new PropertyMetadata(OnSetCommandCallback));

        /// <summary>
        /// Registering a CommandParameter of type object on a WebBrowser control.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(WebBrowserLoadCompleted), new PropertyMetadata(OnSetCommandParameterCallback));

        /// <summary>
        /// Invoked by WPF when the Command value changes, and targets that are not a WebBrowser are
        /// ignored.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser browser = dependencyObject as WebBrowser;
            if (browser != null)
            {
                WebBrowserLoadCompletedCommandBehavior behavior = GetOrCreateBehavior(browser);
                // Clearing the property sets a null command, but the behavior keeps its
                // LoadCompleted handler.
                behavior.Command = e.NewValue as ICommand;
            }
        }


        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser listBox = dependencyObject as WebBrowser;
            if (listBox != null)
            {
                WebBrowserLoadCompletedCommandBehavior behavior = GetOrCreateBehavior(listBox);
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// The first callback for a browser finds the attached property empty, creates a behavior
        /// that subscribes to LoadCompleted, and stores it; every later callback for that browser
        /// gets the stored instance, so the event is not hooked a second time by this class.
        /// </summary>
        private static WebBrowserLoadCompletedCommandBehavior GetOrCreateBehavior(WebBrowser webBrowser)
        {
            WebBrowserLoadCompletedCommandBehavior behavior = webBrowser.GetValue(LoadCompletedCommandBehaviorProperty) as WebBrowserLoadCompletedCommandBehavior;
            if (behavior == null)
            {
                behavior = new WebBrowserLoadCompletedCommandBehavior(webBrowser);
                // Storing the behavior on the browser lets later callbacks reuse it.
                webBrowser.SetValue(LoadCompletedCommandBehaviorProperty, behavior);
            }

            return behavior;
        }
    }
}
