/*
 * Connection view for Excel files. Both constructors give the base a factory that builds an
 * ExcelConnectionWindow: one for an existing connection, one for a new FileConnection under a
 * provider. Show runs that window modally and reports whether the wizard finished with a true
 * result.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Framework.Application.Data;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	public class ExcelConnectionView : ConnectionView
	{
		#region constructor
		public ExcelConnectionView(Connection connection)
			: base(w => new ExcelConnectionWindow(w), connection) { ;}

		public ExcelConnectionView(Provider provider)
			: base(w => new ExcelConnectionWindow(w), provider, new FileConnection()) { ;}
		#endregion
		#region methods
		protected override void SetDefaults(Provider provider)
		{
			base.SetDefaults(provider);
			// New connections default to integrated security and to reading the schema from the
			// first row.
			_Connection.IntegratedSecurity = true;
			(_Connection as FileConnection).SchemaOnFirsRow = true;

		}
		#endregion
		#region overrides
		public override bool Show()
		{
			if (WindowDelegate == null)
				return false;

			var window = WindowDelegate(_Connection);
			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.ShowDialog();
			// The cast relies on WindowDelegate having built an ExcelConnectionWindow, whose
			// WizardResult is set before it closes.
			bool? result = (window as ExcelConnectionWindow).WizardResult;
			// Both null (closed without a wizard result) and false give false.
			return result.GetValueOrDefault() && result.HasValue;
		}
		#endregion
	}
}
