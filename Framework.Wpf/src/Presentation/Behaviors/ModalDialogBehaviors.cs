using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using WindowClosingEventArgs = System.ComponentModel.CancelEventArgs;
using WindowClosingEventSubscription = Framework.Events.WindowClosingEventSubscription;

namespace Framework.Presentation.Behaviors
{   
    /// <summary>
    /// Default modal window that closes when a window closing event is published.
    /// </summary>
    public class ModalWindow : Window, IWindow
    {
        private readonly WindowClosingEventSubscription _Subscription;

        private WindowClosingEventSubscription Subscription
        {
            get { return _Subscription; }
        }

        public ModalWindow()
        {
            // Resolved through the global service locator, so the locator must be configured
            // before any ModalWindow is constructed.
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            // Without an aggregator there is no subscription, and the window closes only through
            // normal means.
            if (eventAggregator != null)
            {
                _Subscription = new WindowClosingEventSubscription(eventAggregator);
                
                RegisterEventHandlers();
            }
        }

        private void RegisterEventHandlers()
        {
            // Every published window closing event closes this window, whatever window the event
            // was meant for.
            Subscription.Subscribe(f => OnClose(f));
        }

        /// <summary>
        /// The dialog result carried by the event is not applied to the window.
        /// </summary>
        private void OnClose(bool? dialogResult)
        {
            Close();
        }

        #region IWindow Members

        /// <summary>
        /// Gets or sets the dependency window which owns this window.
        /// </summary>
        object IWindow.Owner
        {
            get { return Owner; }
            // A value that is not a Window sets Owner to null.
            set { Owner = (value as Window); }
        }

        /// <summary>
        /// Window being closed event.
        /// </summary>
        event EventHandler IWindow.Closed
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        Style IWindow.Style
        {
            get { return Style; }
            set { Style = value; }
        }

        /// <summary>
        /// Displays the window for the user to interact.
        /// </summary>
        void IWindow.Show()
        {
            Show();
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        void IWindow.Close()
        {
            Close();
        }        

        #endregion
    }

    /// <summary>
    /// Behavior that invokes a window to assign logic in response to a ViewModel.
    /// </summary>
    public class WindowDialogActivationBehavior : DialogActivationBehavior
    {
        protected override IWindow CreateWindow()
        {
            // Each activation builds a new window, which subscribes to closing events in its
            // constructor.
            return new ModalWindow();
        }
    }
}
