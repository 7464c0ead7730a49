/*
 * Connects a WebBrowser's LoadCompleted event to the behavior's command: when a document finishes
 * loading, the navigation event args become the command parameter and the command is executed.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Framework.Interactivity.Behaviors
{
    public class WebBrowserLoadCompletedCommandBehavior : CommandBehaviorBase<WebBrowser>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="browser">The web browser on which the behavior will be attached.</param>
        public WebBrowserLoadCompletedCommandBehavior(WebBrowser browser) : base(browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException("browser");
            }
            browser.LoadCompleted += new LoadCompletedEventHandler(OnLoadCompleted);
        }


        private void OnLoadCompleted(object sender, NavigationEventArgs e)
        {
            // This replaces any parameter assigned earlier, so the command gets the
            // NavigationEventArgs of the load that just finished.
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
