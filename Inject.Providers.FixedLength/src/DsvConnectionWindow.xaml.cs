/*
 * Hosts the fixed-length connection wizard in a WPF dialog and records how it ended. The
 * constructor gets the event aggregator from the service locator. It subscribes to the
 * window-closing event so that a close request stores its dialog result in WizardResult and closes
 * the window, and it sets the wizard as DataContext. OnClosed drops that subscription. The IWindow
 * members forward to the window's own Owner, Show, Close, Style and Closed.
 */
using System.Windows.Markup;
using System;
using System.Windows;
using System.Windows.Controls;
using Framework.Presentation.Behaviors;
using Inject.Models.Runtime;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Framework.Events;

namespace Inject.Providers.FixedLength
{
    public partial class DsvConnectionWindow : Window, IWindow
    {
        private readonly WindowClosingEventSubscription _Subscription;

        private WindowClosingEventSubscription Subscription { get { return _Subscription; } }

        public bool? WizardResult { get; private set; }

        public DsvConnectionWindow(Connection connection)
        {
            InitializeComponent();
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // Without an aggregator there is no subscription and no DataContext, so the window
            // opens empty, WizardResult stays null and OnClosed skips Unsubscribe through the
            // null-conditional call.
            if (eventAggregator != null)
            {
                _Subscription = new WindowClosingEventSubscription(eventAggregator);
                Subscription.Subscribe((f) => { OnClose(f); });
                DataContext = new FixedLengthConnectionWizard(eventAggregator, connection);
            }
        }

        private void OnClose(bool? dialogResult)
        {
            // The result is stored before Close, so it can still be read after ShowDialog returns.
            WizardResult = dialogResult;
            Close();
        }

        /// <summary>
        /// A closed window lets go of the closing event, so a later wizard's result doesn't reach it.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Subscription?.Unsubscribe();
            base.OnClosed(e);
        }

        #region IWindow Members

        object IWindow.Owner
        {
            get { return Owner; }
            // An owner that is not a Window becomes null through the `as` cast.
            set { Owner = value as Window; }
        }

        void IWindow.Show()
        {
            Show();
        }

        void IWindow.Close()
        {
            Close();
        }

        Style IWindow.Style
        {
            get
            {
                return Style;
            }
            set
            {
                Style = value;
            }
        }

        event EventHandler IWindow.Closed
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        #endregion
    }
}
