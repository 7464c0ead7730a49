/*
 * Backs a database connection editor. The constructor builds a two-entry authentication list,
 * integrated and provider-native, with the connection's current mode first, and listens for
 * changes on that list. When the selection switches modes, the connection's IntegratedSecurity
 * flag is updated, credentials are cleared for integrated mode, the pane state is re-raised and
 * the model is marked dirty. OnTest checks availability through the provider's connection service
 * under a wait cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

using Framework.Application;
using Framework.Application.Data;
using Framework.Presentation;

using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Providers
{
	/// <summary>
	/// The base view model for managing a DbConnection. 
	/// </summary>
	public class DbConnectionViewModel : ConnectionViewModel, IDbConnectionViewModel
	{
		private readonly ReadOnlyCollectionViewModel<DbAuthentification> _Authentifications;
		public ReadOnlyCollectionViewModel<DbAuthentification> Authentifications
		{
			get { return _Authentifications; }
		}

		/// <summary>
		/// The credential pane is enabled only when the connection does not use integrated
		/// security.
		/// </summary>
		public bool EnableAuthentificationPane
		{
			get { return !Item.IntegratedSecurity; }
		}

		protected DbConnectionViewModel(Connection connection)
			: base(connection)
		{
			_Authentifications = Initialize(connection);
			_Authentifications.PropertyChanged += OnPropertyChanged;
		}

		/// <summary>
		/// The current mode leads the list; for example, with IntegratedSecurity false the native
		/// entry comes first.
		/// </summary>
		protected virtual ReadOnlyCollectionViewModel<DbAuthentification> Initialize(Connection connection)
		{
			List<DbAuthentification> authentifications = new List<DbAuthentification>();
			var winDB = new DbAuthentification() { Name = "Windows authentification", Integrated = true };
			var nativeDB = new DbAuthentification() { Name = connection.Provider.Name + " authentification", Integrated = false };
			if (connection.IntegratedSecurity)
			{
				authentifications.Add(winDB);
				authentifications.Add(nativeDB);
			}
			else
			{
				authentifications.Add(nativeDB);
				authentifications.Add(winDB);
			}

			return new ReadOnlyCollectionViewModel<DbAuthentification>(authentifications, true);
		}

		protected override void OnTest(object test)
		{
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;
				// If the test throws, the message box shows the exception message, adds the inner
				// message when it is non-empty, and availability is set to false.
				Available = ProviderServiceFactoryFactory.Create(Item.Provider).Create<IConnectionService>().NoCatchAvailableTest(Item);
			}
			catch (Exception exception)
			{
				var message = exception.Message;
				if (exception.InnerException != null && !String.IsNullOrEmpty(exception.InnerException.Message))
				{
					message += Environment.NewLine + exception.InnerException.Message;
				}
				MessageBox.Show(message, Properties.Resources.ConnectionErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				Available = false;
			}
			finally
			{
				// Clearing in finally restores the cursor whether or not the test throws.
				Mouse.OverrideCursor = null;
			}
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Comparing with the current flag avoids marking the model dirty when the selection
			// matches the existing mode.
			if (e.PropertyName == "SelectedItem" && Item.IntegratedSecurity != Authentifications.SelectedItem.Integrated)
			{
				Item.IntegratedSecurity = Authentifications.SelectedItem.Integrated;
				RaisePropertyChanged(() => EnableAuthentificationPane);
				if (Item.IntegratedSecurity)
				{
					Item.UserName = null;
					Item.Password = null;
				}
				Dirty = true;
			}
		}
	}
}
