/*
 * Adds nothing to WizardController beyond a protected constructor that passes the event
 * aggregator, pages and payload straight through, so instances come only from derived classes.
 */
using System.Windows;
using Framework.Interactivity;
using Microsoft.Practices.Prism.Events;

namespace Framework.Presentation
{
    public class WizardTabController<TPayload>
        : WizardController<TPayload> where TPayload : class
    {
        #region Constructor(s)

        protected WizardTabController(IEventAggregator eventAggregator, IWizardPageItemCollection pages, TPayload payload)
            : base(eventAggregator, pages, payload)
        {
        }

        #endregion
    }
}
