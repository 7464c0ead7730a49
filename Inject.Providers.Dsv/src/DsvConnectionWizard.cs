/*
 * Defines a two-page wizard: file settings first, then columns. Both page view models get the same
 * FileConnection, so the file chosen on the first page drives the schema read on the columns page.
 */
using Microsoft.Practices.Prism.Events;
using System.Linq;
using System.Windows.Controls;
using Framework.Application.Dsv;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvConnectionWizard : WizardTabController<Connection>
	{
		private readonly IConnectionViewModel _Connection;

		public IConnectionViewModel Connection { get { return _Connection; } }

		public DsvConnectionWizard(IEventAggregator eventAggregator, Connection connection) 
			: base(eventAggregator, GetPages(connection), connection)
		{
			// The first page's context is the connection view model exposed to the window.
			_Connection = Pages.First().Context as IConnectionViewModel;
			GotoFirstPage();
		}

		private static IWizardPageItemCollection GetPages(Connection connection)
		{
			var fileConnection = connection as FileConnection;

			var pages = new WizardPageItemCollection();

			// Pages are given as factories for their control and view model, and a connection that
			// is not a FileConnection arrives as null.
			pages.Add(new WizardPageItem(Properties.Resources.WizardFilePage, null, null, () => new DsvConnectionCtrl(), () => new DsvConnectionViewModel(fileConnection)));
			pages.Add(new WizardPageItem(Properties.Resources.WizardColumnsPage, null, null, () => new DsvColumnsCtrl(), () => new DsvColumnListViewModel(fileConnection)));
			return pages;
		}
	}
}
