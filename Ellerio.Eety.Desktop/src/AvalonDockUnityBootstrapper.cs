using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;

namespace Ellerio.Eety.Desktop
{
  /// <summary>
  /// Region adapters of the docking layout. The docking stand-in has no panes of its own, so a
  /// docking region (RegionNames.Docking...) is hosted by a WPF items control such as a TabControl.
  /// </summary>
  public static class AvalonDockUnityBootstrapper
  {
    public static void ConfigureRegionAdapterMappings(UnityBootstrapper bootstrapper)
    {
      bootstrapper.Container.Resolve<RegionAdapterMappings>()
        .RegisterMapping(typeof(ItemsControl), new DockingRegionAdapter());
    }

    /// <summary>
    /// Makes the region of a host; RegionManager.RegionName adds it to the region manager.
    /// </summary>
    private sealed class DockingRegionAdapter : IRegionAdapter
    {
      public IRegion Initialize(object regionTarget, string regionName)
      {
        return new DockingRegion(regionName, (ItemsControl)regionTarget);
      }
    }

    /// <summary>
    /// A region whose views are the host's items; the view navigated to or activated is selected.
    /// </summary>
    private sealed class DockingRegion : IRegion
    {
      private readonly Region _Region;
      private readonly ItemsControl _Host;

      public DockingRegion(string name, ItemsControl host)
      {
        _Region = new Region(name);
        _Host = host;
      }

      public string Name { get { return _Region.Name; } }

      public IEnumerable<object> Views { get { return _Region.Views; } }

      public IEnumerable<object> ActiveViews { get { return _Region.ActiveViews; } }

      public void Add(object view, string viewName)
      {
        _Region.Add(view, viewName);
        _Host.Items.Add(view);
      }

      public void Remove(object view)
      {
        _Region.Remove(view);
        _Host.Items.Remove(view);
      }

      public void Activate(object view)
      {
        _Region.Activate(view);
        Select(view);
      }

      public void Deactivate(object view)
      {
        _Region.Deactivate(view);
      }

      public object GetView(string viewName)
      {
        return _Region.GetView(viewName);
      }

      public void RequestNavigate(string target)
      {
        _Region.RequestNavigate(target);
        Select(_Region.GetView(target));
      }

      private void Select(object view)
      {
        var selector = _Host as Selector;

        if (selector != null && view != null)
          selector.SelectedItem = view;
      }
    }
  }
}
