// Stand-in for Prism's regions (Microsoft.Practices.Prism.Regions), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }
        IEnumerable<object> Views { get; }
        IEnumerable<object> ActiveViews { get; }
        void Add(object view, string viewName);
        void Remove(object view);
        void Activate(object view);
        void Deactivate(object view);
        object GetView(string viewName);
        void RequestNavigate(string target);
    }

    /// <summary>
    /// Holds views, optionally by name; navigating to a name makes that view the only active one.
    /// </summary>
    public class Region : IRegion
    {
        private readonly List<object> _Views = new List<object>();
        private readonly List<object> _ActiveViews = new List<object>();
        private readonly Dictionary<string, object> _Named = new Dictionary<string, object>();

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IEnumerable<object> Views
        {
            get { return _Views.ToArray(); }
        }

        public IEnumerable<object> ActiveViews
        {
            get { return _ActiveViews.ToArray(); }
        }

        public void Add(object view, string viewName)
        {
            if (viewName != null)
            {
                if (_Named.ContainsKey(viewName))
                    throw new InvalidOperationException("The region already holds a view named " + viewName + ".");

                _Named.Add(viewName, view);
            }

            _Views.Add(view);
        }

        public void Remove(object view)
        {
            _Views.Remove(view);
            _ActiveViews.Remove(view);

            foreach (var key in _Named.Where(p => p.Value == view).Select(p => p.Key).ToList())
                _Named.Remove(key);
        }

        public void Activate(object view)
        {
            if (_Views.Contains(view) && !_ActiveViews.Contains(view))
                _ActiveViews.Add(view);
        }

        public void Deactivate(object view)
        {
            _ActiveViews.Remove(view);
        }

        public object GetView(string viewName)
        {
            object view;
            return viewName != null && _Named.TryGetValue(viewName, out view) ? view : null;
        }

        public void RequestNavigate(string target)
        {
            var view = GetView(target);

            if (view != null)
            {
                _ActiveViews.Clear();
                _ActiveViews.Add(view);
            }
        }
    }

    public class NavigationContext
    {
    }
}
