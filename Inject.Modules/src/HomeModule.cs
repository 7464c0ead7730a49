using System;
using Framework.Navigation;
using Inject.Modules.Home.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Presentation;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Inject.Modules
{
    /// <summary>
    /// Prism module of the shell's home part: the observer that takes the view requests of the
    /// ribbon and the shell (keyed by view model type) to the views mapped to the regions, and the
    /// views of the ribbon's Home, Settings, Windows and Help commands.
    /// </summary>
    public class HomeModule : Framework.Modularity.Module
    {
        public HomeModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager)
        {
        }

        protected override void RegisterViewsAndServices()
        {
            if (!Container.IsRegistered<IViewRequestObserver<Type>>())
                Container.RegisterType<IViewRequestObserver<Type>, ViewRequestObserverByType>(new ContainerControlledLifetimeManager());

            // The observer answers requests only while it is alive: the container keeps it.
            Container.Resolve<IViewRequestObserver<Type>>();

            // The windows menu gathers the views as the modules map them: one for all.
            if (!Container.IsRegistered<IWindowsViewModel>())
                Container.RegisterType<IWindowsViewModel, WindowsViewModel>(new ContainerControlledLifetimeManager());
            if (!Container.IsRegistered<IHomeViewModel>())
                Container.RegisterType<IHomeViewModel, HomeViewModel>();
            if (!Container.IsRegistered<IApplicationSettingsViewModel>())
                Container.RegisterType<IApplicationSettingsViewModel, ApplicationSettingsViewModel>();
            if (!Container.IsRegistered<IHelpViewModel>())
                Container.RegisterType<IHelpViewModel, HelpViewModel>();
        }

        /// <summary>
        /// The ribbon's views, in the document region, each with its view model from the container.
        /// </summary>
        protected override void RegisterViewsWithRegions()
        {
            ModuleViews.Map(Container, typeof(IHomeViewModel), RegionNames.DockingDocumentRegion, "Home", () => new HomeView(), () => Container.Resolve<IHomeViewModel>());
            ModuleViews.Map(Container, typeof(IApplicationSettingsViewModel), RegionNames.DockingDocumentRegion, "Settings", () => new ApplicationSettingsView(), () => Container.Resolve<IApplicationSettingsViewModel>());
            ModuleViews.Map(Container, typeof(IWindowsViewModel), RegionNames.DockingDocumentRegion, "Windows", () => new CommandListView { Tag = "Windows" }, () => Container.Resolve<IWindowsViewModel>());
            ModuleViews.Map(Container, typeof(IHelpViewModel), RegionNames.DockingDocumentRegion, "Help", () => new CommandListView { Tag = "Help" }, () => Container.Resolve<IHelpViewModel>());
        }
    }
}
