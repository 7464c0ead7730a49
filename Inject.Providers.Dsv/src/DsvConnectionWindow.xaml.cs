/*
 * Hosts the delimited-file connection wizard in a WPF window. The constructor gets the event
 * aggregator, subscribes to the window-closing event and sets a DsvConnectionWizard as
 * DataContext. When that event fires, OnClose stores the dialog result in WizardResult and closes
 * the window. DsvConnectionView.Show reads the result after ShowDialog returns. The IWindow
 * members forward to the window's own members.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Framework;
using Framework.Events;
using Framework.Application.Data;
using Framework.Presentation;
using Framework.Presentation.Behaviors;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	/// <summary>
	/// Interaction logic for DsvConnectionWindow.xaml
	/// </summary>
	public partial class DsvConnectionWindow : Window, IWindow
	{
		private readonly WindowClosingEventSubscription _Subscription;

		private WindowClosingEventSubscription Subscription { get { return _Subscription; } }

		public bool? WizardResult { get; private set; }

		public DsvConnectionWindow(Connection connection)
		{
			InitializeComponent();

			var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
			// With no aggregator there is no subscription and no wizard, so WizardResult stays
			// null.
			if (eventAggregator != null)
			{
				_Subscription = new WindowClosingEventSubscription(eventAggregator);
				_Subscription.Subscribe(f => OnClose(f));
				DataContext = new DsvConnectionWizard(eventAggregator, connection);
			}
		}

		private void OnClose(bool? dialogResult)
		{
			// The result is stored before Close, so it is set when ShowDialog returns.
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

		#region IWindow implementation

		/// <summary>
		/// A value that is not a Window becomes null through the as cast.
		/// </summary>
		object IWindow.Owner { get { return Owner; } set { Owner = value as Window; } }

		void IWindow.Show() { Show(); }

		void IWindow.Close() { Close(); }

		Style IWindow.Style { get { return Style; } set { Style = value; } }

		event EventHandler IWindow.Closed
		{
			add { Closed += value; }
			remove { Closed -= value; }
		}
		#endregion
	}
}
