using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Data;
using Framework.Navigation;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Starts the compiler part: the locators through which trigger and transform nodes find their
    /// editor templates (IDelegateTemplateFactory) and the dictionaries holding their views
    /// (IDelegateResource), filled with this assembly's exports; and its panes, mapped to the requests
    /// of the tree items that open them.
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
        }

        /// <summary>
        /// Each pane is shown in the document region with the view model its request carries.
        /// </summary>
        protected override void RegisterViewsWithRegions()
        {
            var observer = Container.Resolve<IViewRequestObserver<Type>>();
            observer.AddToMap(typeof(WorkflowViewModel), new RegionView(RegionNames.DockingDocumentRegion, "Workflow", () => new WorkflowPane()), false);
            observer.AddToMap(typeof(TransformPhaseViewModel), new RegionView(RegionNames.DockingDocumentRegion, "TransformPhase", () => new TransformPhaseView()), false);
        }
    }
}
