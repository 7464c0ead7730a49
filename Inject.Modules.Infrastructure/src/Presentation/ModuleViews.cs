using System;
using Framework.Navigation;
using Framework.Presentation;
using Unity;

namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// Joins a module's view that brings its own view model to the key of the requests that ask
    /// for it, through the home module's observer, and offers it again on the windows menu.
    /// </summary>
    public static class ModuleViews
    {
        public static void Map(IUnityContainer container, Type key, string regionName, string viewName, Func<object> content, Func<IViewModel> context)
        {
            container.Resolve<IViewRequestObserver<Type>>().AddToMap(key, new RegionView(regionName, viewName, content, context), false);

            var windows = container.Resolve<IWindowsViewModel>() as WindowsViewModel;

            if (windows != null)
                windows.Add(viewName, key);
        }
    }
}
