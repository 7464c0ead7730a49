/*
 * Wizard controller for an Excel connection with two pages: the file page, then the tables page.
 * GetPages builds page items with factories for each control and view model. Both view models
 * receive the same FileConnection, so what the first page sets is what the second page reads.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Microsoft.Practices.Prism.Events;

using Framework.Presentation;

using Inject.Models.Runtime;

using ExResource = Inject.Providers.Excel.Properties.Resources;

namespace Inject.Providers.Excel
{
	public class ExcelConnectionWizard : WizardTabController<Connection>
	{
		#region fields
		private readonly IConnectionViewModel _Connection;
		#endregion
		#region constructor
		public ExcelConnectionWizard(IEventAggregator eventAggregator, Connection connection)
			: base(eventAggregator, GetPages(connection), connection)
		{
			// Keeps the first page's context as the connection view model. A context of another
			// type gives null here.
			_Connection = this.Pages.First().Context as IConnectionViewModel;
			this.GotoFirstPage();
		}
		#endregion
		#region pages
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static IWizardPageItemCollection GetPages(Connection connection)
		{
			// A connection that is not a FileConnection becomes null here, and both pages then
			// receive null.
			FileConnection fileConnection = connection as FileConnection;

			IWizardPageItemCollection pages = new WizardPageItemCollection();
			pages.Add(new WizardPageItem(ExResource.WizardFilePage, null, null,
				() => new Framework.Application.Excel.ExcelConnectionCtrl(),
				() => new ExcelConnectionViewModel(fileConnection)));

			// The tables page reads the schema when it is entered, using the file path set on the
			// first page.
			pages.Add(new WizardPageItem(ExResource.WizardTablesPage, null, null,
				() => new Framework.Application.Excel.ExcelTablesCtrl(),
				() => new ExcelTableListViewModel(fileConnection)));

			return pages;
		}
		#endregion
		#region properties
		public IConnectionViewModel Connection
		{
			get { return _Connection; }
		}
		#endregion
	}
}
