using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Infrastructure;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Explorer;
using Inject.Modules.Explorer.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the solution explorer's file part: the file service locator through which
    /// the shell's file requests and dialogs find the solution file service, and the solution node.
    /// </summary>
    public class ExplorerModule : Framework.Modularity.Module
    {
        public ExplorerModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IFileServiceLocator>())
            {
                Container.RegisterType<IFileServiceLocator, FileServiceLocator>(new ContainerControlledLifetimeManager());
                new CompositionContainer(new TypeCatalog(typeof(SolutionFile))).ComposeParts(Container.Resolve<IFileServiceLocator>());
            }
            // The explorer's solution node, over the current unit of work's solution: made again for
            // each request, since each New or Open replaces the solution.
            if (!Container.IsRegistered<ISolutionModuleViewModel>())
                Container.RegisterFactory<ISolutionModuleViewModel>(c => new SolutionViewModel(SolutionLocator.Resolve(), null));
        }

        protected override void RegisterViewsWithRegions()
        {
        }
    }
}
