using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CommonServiceLocator;
using Framework;
using Framework.Application.Data;
using Framework.Events;
using Framework.Integration;
using Framework.Presentation;
using Framework.Validation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure;
using Inject.Providers;
using Inject.Providers.Dsv;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Presentation
{
    /// <summary>
    /// The connection wizards and the delimited file page as the designer joins them, without their
    /// windows and page controls, which are WPF types.
    /// </summary>
    public class ConnectionWindowTests : IDisposable
    {
        private readonly IEventAggregator _Events = new EventAggregator();
        private readonly FileConnection _Connection;
        private readonly Solution _Solution;

        private class Page : IWizardPageViewModel
        {
            public bool CanNavigateFrom<TPayload>(TPayload payLoad) { return true; }
            public void OnNavigateTo<TPayload>(TPayload payLoad) { }
        }

        /// <summary>
        /// A two-page wizard: the delimited wizard's pages, DsvColumnListViewModel (a list over a WPF
        /// collection view) and DsvConnectionViewModel.CanNavigateFrom (a message box), are WPF
        /// code Mono can't load, and so is WizardController's own OnNavigateTo (it hands the page's
        /// view model to its control).
        /// </summary>
        private class Wizard : WizardController<Connection>
        {
            public Wizard(IEventAggregator events)
                : base(events, new WizardPageItemCollection
                {
                    new WizardPageItem("File", null, null, null, () => new Page()),
                    new WizardPageItem("Columns", null, null, null, () => new Page())
                }, new Connection())
            {
                GotoFirstPage();
            }

            protected override bool OnNavigateTo(WizardPageItem page)
            {
                return true;
            }
        }

        public ConnectionWindowTests()
        {
            var container = new UnityContainer();
            container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUnitOfWork, CurrentUnitOfWork>();
            container.RegisterType<IValidationFactory, ValidationFactory>(new ContainerControlledLifetimeManager());
            container.RegisterInstance(_Events);
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            new CompositionContainer(new TypeCatalog(typeof(DsvProviderServiceFactory))).ComposeParts(container.Resolve<IProviderServiceFactoryLocator>());
            _Solution = SolutionLocator.Resolve();
            _Solution.New();
            // As DsvConnectionView gives a new connection its defaults.
            _Connection = new FileConnection { Provider = ProviderCollectionFactory.Create(_Solution.Application).Single(), HostName = "people.csv", SchemaOnFirsRow = true };
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        [Fact]
        public void AWizardsPageChangeReachesItsPropertyChangedListeners()
        {
            var wizard = new Wizard(_Events);
            var changed = new List<string>();
            ((INotifyPropertyChanged)wizard).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            bool? closed = null;
            new WindowClosingEventSubscription(_Events).Subscribe(r => closed = r);

            wizard.ForwardCommand.Execute(null);
            Assert.Equal(new[] { "CurrentPageIndex", "CurrentPage", "IsOnLastPage" }, changed);
            Assert.Equal("Columns", wizard.CurrentPage.Header);
            wizard.BackwardCommand.Execute(null);
            Assert.Equal(6, changed.Count);
            Assert.False(wizard.IsOnLastPage);
            wizard.ForwardCommand.Execute(null);
            wizard.ForwardCommand.Execute(null);
            Assert.True(closed);
        }

        [Fact]
        public void TheTableNameNamesTheClassifierBuiltFromADelimitedSource()
        {
            // The wizard's file page names the table; its columns page (a WPF list) can't be built
            // here, and ModelFactory hands each table of the source to ClassifierFactory.
            new DsvConnectionViewModel(_Connection).TableName = "people";

            // As the solution tree adds the connection and lists its source.
            var connection = ConnectionFactory.Create(_Solution.Application, _Connection.Provider, _Connection);
            var source = DataSourceCollectionProvider.GetCollection(connection).Single();

            Assert.Equal("people", ClassifierFactory.Create(source.Entities.Single()).Name);
            Assert.Equal("people", Assert.Single(_Solution.Model.Classifiers).Name);
        }
    }
}
