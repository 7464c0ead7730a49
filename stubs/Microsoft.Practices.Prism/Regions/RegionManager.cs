// Stand-in for Prism's region manager (Microsoft.Practices.Prism.Regions), written from this project's callers.
using System.Collections.Generic;
using System.Windows;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public interface IRegionCollection
    {
        /// <summary>
        /// The region with that name, or null when there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        bool ContainsRegionWithName(string regionName);

        void Add(IRegion region);
    }

    public class RegionManager : IRegionManager
    {
        /// <summary>
        /// Set on a control (in XAML, RegionManager.RegionName), it creates the region through the
        /// adapter that the registered RegionAdapterMappings give for the control's type and adds it
        /// to the region manager; both are found through the service locator.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private readonly RegionCollection _Regions = new RegionCollection();

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        private static void OnRegionNameChanged(DependencyObject regionTarget, DependencyPropertyChangedEventArgs e)
        {
            var adapter = ServiceLocator.Current.GetInstance<RegionAdapterMappings>().GetMapping(regionTarget.GetType());

            ServiceLocator.Current.GetInstance<IRegionManager>().Regions.Add(adapter.Initialize(regionTarget, (string)e.NewValue));
        }

        public IRegionCollection Regions
        {
            get { return _Regions; }
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _Items = new Dictionary<string, IRegion>();

            public IRegion this[string regionName]
            {
                get
                {
                    IRegion region;
                    return regionName != null && _Items.TryGetValue(regionName, out region) ? region : null;
                }
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return regionName != null && _Items.ContainsKey(regionName);
            }

            public void Add(IRegion region)
            {
                _Items.Add(region.Name, region);
            }
        }
    }
}
