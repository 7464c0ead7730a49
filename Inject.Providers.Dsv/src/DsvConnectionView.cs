/*
 * Opens the connection wizard window for a new or existing delimited-file connection. It reports
 * whether the user finished the wizard.
 */
using System.Windows;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvConnectionView : ConnectionView
	{
		public DsvConnectionView(Connection connection) : base((w) => new DsvConnectionWindow(w), connection) { }

		public DsvConnectionView(Provider provider) : base((w) => new DsvConnectionWindow(w), provider, new FileConnection()) { }

		protected override void SetDefaults(Provider provider)
		{
			base.SetDefaults(provider);
			// New delimited-file connections default to integrated security and to reading column
			// names from the first row.
			_Connection.IntegratedSecurity = true;

			(_Connection as FileConnection).SchemaOnFirsRow = true;
		}

		public override bool Show()
		{
			if (WindowDelegate == null)
				return false;

			var window = WindowDelegate(_Connection);

			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.ShowDialog();

			var result = (window as DsvConnectionWindow).WizardResult;
			// Only an explicit true counts as success, so a cancelled or unset result gives false.
			return result.GetValueOrDefault() && result.HasValue;
		}
	}
}
