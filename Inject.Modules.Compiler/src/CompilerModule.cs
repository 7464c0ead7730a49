using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Data;
using Framework.Navigation;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Presentation;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Starts the compiler part: the locators through which trigger and transform nodes find their
    /// editor templates (IDelegateTemplateFactory) and the dictionaries holding their views
    /// (IDelegateResource), filled with this assembly's exports; the solution tree, shown when a
    /// solution is opened, over the explorer's solution node; and the element property view that
    /// the trees' nodes request, here where the descriptors' editors are; its panes, mapped to
    /// the requests of the tree items that open them.
    /// </summary>
    public class CompilerModule : Framework.Modularity.Module
    {
        public CompilerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IDelegateTemplateFactoryLocator>())
                Container.RegisterType<IDelegateTemplateFactoryLocator, DelegateTemplateFactoryLocator>(new ContainerControlledLifetimeManager());
            if (!Container.IsRegistered<IDelegateResourceLocator>())
                Container.RegisterType<IDelegateResourceLocator, DelegateResourceLocator>(new ContainerControlledLifetimeManager());

            var composition = new CompositionContainer(new AssemblyCatalog(GetType().Assembly));
            composition.ComposeParts(Container.Resolve<IDelegateTemplateFactoryLocator>(), Container.Resolve<IDelegateResourceLocator>());

            if (!Container.IsRegistered<ISolutionTreeViewModel>())
                Container.RegisterFactory<ISolutionTreeViewModel>(c => new SolutionTreeViewModel(c.Resolve<ISolutionModuleViewModel>()));
        }

        /// <summary>
        /// The solution is requested with no view model: its view takes the container's tree. The
        /// property view takes the node that requests it. Each pane is shown in the document region with
        /// the view model its request carries; the transform tree's nodes share one editor view.
        /// </summary>
        protected override void RegisterViewsWithRegions()
        {
            var views = Container.Resolve<IViewRequestObserver<Type>>();
            ModuleViews.Map(Container, typeof(ISolutionTreeViewModel), RegionNames.DockingLeftPaneRegion, "SolutionTreeView", () => new SolutionTreeView(), () => Container.Resolve<ISolutionTreeViewModel>());
            views.AddToMap(typeof(IElementPropertyView), new RegionView(RegionNames.DockingRightPaneRegion, "ElementPropertyView", () => new ElementPropertyView()), false);
            views.AddToMap(typeof(WorkflowViewModel), new RegionView(RegionNames.DockingDocumentRegion, "Workflow", () => new WorkflowPane()), false);
            views.AddToMap(typeof(ExtractPhaseViewModel), new RegionView(RegionNames.DockingDocumentRegion, "ExtractPhase", () => new DataActivityWorkflowView()), false);
            views.AddToMap(typeof(LoadPhaseViewModel), new RegionView(RegionNames.DockingDocumentRegion, "LoadPhase", () => new DataActivityWorkflowView()), false);
            views.AddToMap(typeof(TransformPhaseViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformPhase", () => new TransformPhaseView()), false);
            views.AddToMap(typeof(TransformTableViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformTable", () => new TransformTableView()), false);
            views.AddToMap(typeof(TransformPropertyViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformProperty", () => new TransformPropertyView()), false);
            views.AddToMap(typeof(TransformClassifierViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformClassifier", () => new TransformTableView()), false);
            views.AddToMap(typeof(TransformModelViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformModel", () => new TransformTableView()), false);
            views.AddToMap(typeof(DataEntityItemViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TableData", () => new TableDataView()), false);
            views.AddToMap(typeof(DataMappingItemModel), new RegionView(RegionNames.DockingDocumentRegion, "Mapping", () => new IntegrationView()), false);
        }
    }
}
