using System;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Runtime;
using Ellerio.Eety.Infrastructure;
using Framework;
using Framework.Application.Infrastructure;
using Framework.Navigation;
using Inject.Modules;
using Inject.Modules.Infrastructure;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Programs
{
    /// <summary>
    /// The desktop program's module catalog, initialized as its bootstrapper's module manager
    /// does, without the modules that Mono can't start: RuntimeModule registers a WPF window and
    /// CompilerModule composes its assembly, which holds WPF views. Then a solution file opened
    /// through the file service the shell finds by the file's extension.
    /// </summary>
    public class DesktopTests
    {
        [Fact]
        public void TheModulesOpenASolutionFileByItsExtension()
        {
            using (var engine = new Engine())
            {
                WorkflowTests.People(engine);
                var path = engine.Save();
                var container = new UnityContainer();
                container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
                container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
                var catalog = new ModuleCatalog()
                    .AddModule(typeof(InfrastructureModule))
                    .AddModule(typeof(HomeModule))
                    .AddModule(typeof(ModelerModule))
                    .AddModule(typeof(ExplorerModule));
                new ModuleManager(catalog, ServiceLocator.Current).Run();

                Assert.IsType<ViewRequestObserverByType>(container.Resolve<IViewRequestObserver<Type>>());
                Assert.Null(FileServiceFactory.CreateByFormatType(".xml"));
                var dialog = new ModuleFileDialogParams(FileRequestType.New);
                Assert.Equal(new[] { "Eety Solution (*.eety)|*.eety", ".eety" }, new[] { dialog.Filters, dialog.DefaultExt });

                var file = FileServiceFactory.CreateByFormatType(new FileRequest(path.ToUpperInvariant(), FileRequestType.Open).Type);
                Assert.True(container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false));
                Engine.Open(() => file.Load(path));
                Assert.Equal("Run", SolutionLocator.Resolve().Application.Workflows.Single().Name);
                Assert.Equal(typeof(Solution), file.Dispatch);
            }
        }
    }
}
