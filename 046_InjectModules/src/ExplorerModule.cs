using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Application.Infrastructure;
using Inject.Modules.Explorer;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the solution explorer's file part: the file service locator through which
    /// the shell's file requests and dialogs find the solution file service.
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
        }

        protected override void RegisterViewsWithRegions()
        {
        }
    }
}
