/*
 * Sets up a two-page wizard, a file page and then a columns page. Both pages are described by
 * control and view-model factories over the same FileConnection. After the base controller gets
 * the pages, the first page's context is exposed as the connection view model and the wizard moves
 * to that page.
 */
using System.Linq;
using Framework.Application.FixedLength;
using Inject.Models.Runtime;
using Framework.Presentation;
using Microsoft.Practices.Prism.Events;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthConnectionWizard : WizardTabController<Connection>
    {
        private readonly IConnectionViewModel _Connection;

        public IConnectionViewModel Connection { get { return _Connection; } }

        public FixedLengthConnectionWizard(IEventAggregator eventAggregator, Connection connection)
            : base(eventAggregator, GetPages(connection), connection)
        {
            // This is null if the first page's context does not implement IConnectionViewModel.
            _Connection = Pages.First().Context as IConnectionViewModel;
            GotoFirstPage();
        }

        private static IWizardPageItemCollection GetPages(Connection connection)
        {
            // Both pages share this one FileConnection, so the settings made on the file page are
            // what the columns page reads its schema from; it is null if the connection is not a
            // FileConnection.
            var fileConnection = connection as FileConnection;
            var w = new WizardPageItemCollection();
            w.Add(new WizardPageItem(
                Properties.Resources.WizardFilePage,
                null,
                null,
                () => { return new FixedLengthConnectionCtrl(); },
                () => { return new FixedLengthConnectionViewModel(fileConnection); }
            ));
            w.Add(new WizardPageItem(
                Properties.Resources.WizardColumnsPage,
                null,
                null,
                () => { return new FixedLengthColumnsCtrl(); },
                () => { return new FixedLengthColumnListViewModel(fileConnection); }
            ));
            return w;
        }


    }
}
