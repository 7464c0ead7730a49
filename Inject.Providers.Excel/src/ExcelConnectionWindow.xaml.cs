/*
 * Dialog window that hosts the Excel connection wizard. It gets the event aggregator from the
 * service locator, subscribes to the window-closing event and uses the wizard as its data context.
 * When that event arrives it stores the wizard's result and closes itself, and on closing it
 * unsubscribes.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using CommonServiceLocator;

using Framework.Events;
using Framework.Presentation;
using Framework.Presentation.Behaviors;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class ExcelConnectionWindow : IWindow
	{
		#region fields
		private readonly WindowClosingEventSubscription _Subscription;
		#endregion
		#region constructor
		public ExcelConnectionWindow(Connection connection)
		{
			InitializeComponent();

			var eventAggregator = ServiceLocator.Current.GetInstance<Microsoft.Practices.Prism.Events.IEventAggregator>();

			// Without an aggregator the window has no subscription and no data context, so no
			// wizard is shown and WizardResult stays null.
			if (eventAggregator != null)
			{
				_Subscription = new WindowClosingEventSubscription(eventAggregator);
				_Subscription.Subscribe(dialogResult => OnClose(dialogResult));
				DataContext = new ExcelConnectionWizard(eventAggregator, connection);
			}
		}
		#endregion
		#region methods
		private void OnClose(bool? dialogResult)
		{
			// The result is stored before closing, so a caller can read it once ShowDialog
			// returns.
			WizardResult = dialogResult;
			this.Close();
		}

		/// <summary>
		/// A closed window lets go of the closing event, so a later wizard's result doesn't reach it.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// The subscription is null when no aggregator was found.
			Subscription?.Unsubscribe();
			base.OnClosed(e);
		}
		#endregion
		#region properties
		private WindowClosingEventSubscription Subscription
		{
			get { return _Subscription; }
		}

		public bool? WizardResult { get; private set; }
		#endregion
		#region IWindow Members
		/// <summary>
		/// Explicit IWindow.Owner. A value that is not a Window sets Owner to null.
		/// </summary>
		object IWindow.Owner
		{
			get { return this.Owner; }

			set { this.Owner = value as System.Windows.Window; }
		}
		#endregion
	}
}
