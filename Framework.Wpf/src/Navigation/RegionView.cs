using System;
using Framework.Presentation;
using Microsoft.Practices.Prism.Regions;

namespace Framework.Navigation
{    
    /// <summary>
    /// Define a view injection for an application region in the user interface
    /// </summary>
    public class RegionView : IRegionView
    {
        /// <summary>
        /// The view name and region name are fixed at construction and never empty.
        /// </summary>
        private readonly string _ViewName;

        private readonly string _RegionName;

        private readonly Func<object> _ContentDelegate;

        /// <summary>
        /// The cached content. It is null until first read, or whenever the delegate last returned
        /// null.
        /// </summary>
        private object _Content;

        private readonly Func<IViewModel> _ContextDelegate;

        private IViewModel _Context;

        private readonly bool _KeepContentAlive;

        private readonly bool _KeepContextAlive;

        /// <summary>
        /// Gets the name of the view to inject into the region
        /// </summary>
        public string ViewName
        {
            get { return this._ViewName; }
        }

        /// <summary>
        /// Gets the name of the region to target when injecting the view
        /// </summary>
        public string RegionName
        {
            get { return this._RegionName; }
        }

        /// <summary>
        /// Gets the object to inject into the region
        /// </summary>
        public object Content
        {
            // Without keep-alive, every read disposes the previous content if it is IDisposable
            // and calls the delegate again. Example: three reads give three calls and two
            // disposals. With keep-alive, the delegate runs until it returns non-null, and that
            // instance is then reused.
            get
            {
                if (_Content != null && !KeepContentAlive)
                {
                    if (_Content is IDisposable)
                    {
                        (_Content as IDisposable).Dispose();
                    }

                    _Content = null;
                }

                // With no delegate, Content stays null, and RegionViewController then shows
                // nothing for this item.
                if (_Content == null && _ContentDelegate != null)
                {
                    _Content = _ContentDelegate();
                }

                return _Content;
            }
        }

        /// <summary>
        /// Gets the optional View Model associated with this View
        /// </summary>
        public IViewModel Context
        {
            get
            {
                // Same rule as Content. Without keep-alive, each read disposes the old view model
                // and builds a new one. With keep-alive, the first non-null result is reused.
                if (_Context != null && !KeepContextAlive)
                {
                    if (_Context is IDisposable)
                    {
                        (_Context as IDisposable).Dispose();
                    }

                    _Context = null;
                }

                // With no delegate, Context stays null, and callers fall back to a model they pass
                // in.
                if (_Context == null && _ContextDelegate != null)
                {
                    _Context = _ContextDelegate();
                }

                return _Context;
            }
        }

        private bool KeepContentAlive
        {
            get { return _KeepContentAlive; }
        }

        private bool KeepContextAlive
        {
            get { return _KeepContextAlive; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contentDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Content"/> property is being accessed.</param>
        /// <param name="contextDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Context"/> property is being accessed.</param>
        /// <param name="keepContentAlive">Determines whether the delegate should be executed again after already being called.</param>
        /// <param name="keepContextAlive">Determines whether the delegate should be executed again after already being called.</param>
        public RegionView(string regionName, string viewName, 
                          Func<object> contentDelegate, Func<IViewModel> contextDelegate, 
                          bool keepContentAlive, bool keepContextAlive)
        {
            // An empty name is also rejected with ArgumentNullException, not ArgumentException.
            if (String.IsNullOrEmpty(regionName))
            {
                throw new ArgumentNullException("regionName");
            }

            if (String.IsNullOrEmpty(viewName))
            {
                throw new ArgumentNullException("viewName");
            }

            // A true keep-alive flag means the delegate is not run again once it has produced a
            // value.
            _ViewName = viewName;
            _RegionName = regionName;
            _ContentDelegate = contentDelegate;
            _ContextDelegate = contextDelegate;
            _KeepContentAlive = keepContentAlive;
            _KeepContextAlive = keepContextAlive;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>        
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contentDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Content"/> property is being accessed.</param>
        /// <param name="contextDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Context"/> property is being accessed.</param>
        public RegionView(string regionName, string viewName, Func<object> contentDelegate, Func<IViewModel> contextDelegate) 
            : this(regionName, viewName, contentDelegate, contextDelegate, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contentDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Content"/> property is being accessed.</param>
        /// <param name="keepContentAlive">Determines whether the delegate should be executed again after already being called.</param>
        public RegionView(string regionName, string viewName, Func<object> contentDelegate, bool keepContentAlive) : this(regionName, viewName, contentDelegate, null, keepContentAlive, false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contentDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Content"/> property is being accessed.</param>
        public RegionView(string regionName, string viewName, Func<object> contentDelegate) : this(regionName, viewName, contentDelegate, false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contextDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Context"/> property is being accessed.</param>
        /// <param name="keepContextAlive">Determines whether the delegate should be executed again after already being called.</param>        
        public RegionView(string regionName, string viewName, Func<IViewModel> contextDelegate, bool keepContextAlive) : this(regionName, viewName, null, contextDelegate, false, keepContextAlive) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        /// <param name="contextDelegate">Delegate that supplies the content to inject when <see cref="RegionView.Context"/> property is being accessed.</param>        
        public RegionView(string regionName, string viewName, Func<IViewModel> contextDelegate) : this(regionName, viewName, null, contextDelegate) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionView"/> class.
        /// </summary>
        /// <param name="regionName">The name of the region to target when injecting the view</param>
        /// <param name="viewName">The name of the view to inject into the region</param>
        public RegionView(string regionName, string viewName) : this(regionName, viewName, null, null) { }
    }
}
