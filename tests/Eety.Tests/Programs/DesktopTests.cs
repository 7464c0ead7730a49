using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;
using Eety.Tests.Application;
using Eety.Tests.Runtime;
using Ellerio.Eety.Infrastructure;
using Framework;
using Framework.Application.Infrastructure;
using Framework.Navigation;
using Inject.Modules;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Presentation;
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
                // The windows menu's command items are WPF types, which Mono can't make.
                container.RegisterInstance(Fake<IWindowsViewModel>.Of(m => null));
                // The program's context, whose settings the ribbon's settings view model edits.
                container.RegisterInstance(Fake<ICurrentApplicationContext>.Of(m => m == "get_Settings" ? new CurrentApplicationSettings() : null));
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
                var catalog = new ModuleCatalog()
                    .AddModule(typeof(InfrastructureModule))
                    .AddModule(typeof(HomeModule))
                    .AddModule(typeof(ModelerModule))
                    .AddModule(typeof(ExplorerModule));
                new ModuleManager(catalog, ServiceLocator.Current).Run();

                Assert.IsType<ViewRequestObserverByType>(container.Resolve<IViewRequestObserver<Type>>());
                // The view model that the ribbon's Settings request is shown with.
                Assert.IsType<ApplicationSettingsViewModel>(container.Resolve<IApplicationSettingsViewModel>());
                Assert.Null(FileServiceFactory.CreateByFormatType(".xml"));
                var dialog = new ModuleFileDialogParams(FileRequestType.New);
                Assert.Equal(new[] { "Eety Solution (*.eety)|*.eety", ".eety" }, new[] { dialog.Filters, dialog.DefaultExt });

                var file = FileServiceFactory.CreateByFormatType(new FileRequest(path.ToUpperInvariant(), FileRequestType.Open).Type);
                Assert.True(container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false));
                Engine.Open(() => file.Load(path));
                Assert.Equal("Run", SolutionLocator.Resolve().Application.Workflows.Single().Name);
                Assert.Equal(typeof(ISolutionTreeViewModel), file.Dispatch);
            }
        }

        /// <summary>
        /// Each module of the desktop's catalog joins its views to the keys of the requests that
        /// ask for them; recorded without creating a view. The keys the code publishes that are not
        /// here have no view.
        /// </summary>
        [Fact]
        public void TheModulesMapTheRequestedViewsToTheirRegions()
        {
            var container = new UnityContainer();
            var map = new ViewMapRecorder();
            container.RegisterInstance<IViewRequestObserver<Type>>(map);
            container.RegisterInstance(Fake<IWindowsViewModel>.Of(m => null));

            foreach (var module in new[] { typeof(InfrastructureModule), typeof(HomeModule), typeof(RuntimeModule), typeof(ModelerModule), typeof(ExplorerModule), typeof(CompilerModule) })
                typeof(global::Framework.Modularity.Module).GetMethod("RegisterViewsWithRegions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(module, container, null), null);

            Assert.Equal(new[]
            {
                "IHomeViewModel: DockingDocumenRegion/Home",
                "IApplicationSettingsViewModel: DockingDocumenRegion/Settings",
                "IWindowsViewModel: DockingDocumenRegion/Windows",
                "IHelpViewModel: DockingDocumenRegion/Help",
                "ICompilerDebugViewModel: DockingDocumenRegion/CompilerDebug",
                "ISolutionTreeViewModel: DockingAnchorableRegion/SolutionTreeView",
                "IElementPropertyView: DockingAnchorableRegion/ElementPropertyView",
                "WorkflowViewModel: DockingDocumenRegion/Workflow",
                "ExtractPhaseViewModel: DockingDocumenRegion/ExtractPhase",
                "LoadPhaseViewModel: DockingDocumenRegion/LoadPhase",
                "TransformPhaseViewModel: DockingDocumenRegion/TransformPhase",
                "TransformTableViewModel: DockingDocumenRegion/TransformTable",
                "TransformPropertyViewModel: DockingDocumenRegion/TransformProperty",
                "TransformClassifierViewModel: DockingDocumenRegion/TransformClassifier",
                "TransformModelViewModel: DockingDocumenRegion/TransformModel",
                "DataEntityItemViewModel: DockingDocumenRegion/TableData",
                "DataMappingItemModel: DockingDocumenRegion/Mapping",
            }, map.Views);
        }

        /// <summary>
        /// Records the keys and the region and view names; a view's content is never read.
        /// </summary>
        private sealed class ViewMapRecorder : IViewRequestObserver<Type>
        {
            public readonly List<string> Views = new List<string>();

            public bool AddToMap(Type key, IRegionView item, bool show)
            {
                Views.Add(key.Name + ": " + item.RegionName + "/" + item.ViewName);
                return true;
            }

            public bool RemoveFromMap(Type key) { return false; }
            public void OnNext(IViewRequest<Type> value) { }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
