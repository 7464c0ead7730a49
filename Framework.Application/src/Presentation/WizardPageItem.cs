/*
 * One wizard page with a fixed header, tooltip and view name, plus content and a page view model
 * that are each built on first read by an optional delegate and then cached. The three flags raise
 * a property change only when their value changes, and the shorter constructors forward to the
 * five-argument one with null for any delegate left out.
 */
using System;
using System.Linq.Expressions;

using Framework;

namespace Framework.Presentation
{
    public class WizardPageItem : ObservableObject, IWizardPageItem
    {
        private readonly string _Header;
        public string Header
        {
            get { return _Header; }
        }

        private readonly string _ToolTip;
        public string ToolTip
        {
            get { return _ToolTip; }
        }
    
        private readonly string _ViewName;
        public string ViewName 
        {
            get { return _ViewName; }
        }

        /// <summary>
        /// With a null delegate, Content stays null for the page's whole life.
        /// </summary>
        private readonly Func<object> _ContentDelegate;
        private object _Content;
        public object Content
        {
            get 
            {
                // A result is kept only when it is non-null, so a delegate that returns null runs
                // again on every read.
                if (_Content == null && _ContentDelegate != null)
                {
                    _Content = _ContentDelegate.Invoke();
                }

                return _Content;
            }
        }

        private readonly Func<IWizardPageViewModel> _ContextDelegate;
        private IWizardPageViewModel _Context;
        public IWizardPageViewModel Context
        {
            get
            {
                // Same rule as Content: built on first read and retried while the delegate yields
                // null; no property change is raised when it is built.
                if (_Context == null && _ContextDelegate != null)
                {
                    _Context = _ContextDelegate.Invoke();
                }

                return _Context;
            }
        }
    
        private bool _Enabled;
        public bool Enabled
        {
            get { return _Enabled; }
            set 
            { 
                // Setting the value it already holds, e.g. true over true, raises nothing.
                if (_Enabled != value)
                {
                    _Enabled = value;
                    RaisePropertyChanged(() => Enabled);
                }
            }
        }

        private bool _IsCurrent;
        public bool IsCurrent
        {
            get { return _IsCurrent; }
            set 
            { 
                if (_IsCurrent != value)
                {
                    _IsCurrent = value;
                    RaisePropertyChanged(() => IsCurrent);
                }
            }
        }

        private bool _Completed;
        public bool Completed
        {
            get { return _Completed; }
            set
            {
                if (_Completed != value)
                {
                    _Completed = value;
                    RaisePropertyChanged(() => Completed);
                }
            }
        }

        /// <summary>
        /// Arguments are stored as given; none is checked for null.
        /// </summary>
        public WizardPageItem(string header, string toolTip, string viewName, Func<object> contentDelegate, Func<IWizardPageViewModel> contextDelegate)
        {
            _Header = header;
            _ToolTip = toolTip;
            _ViewName = viewName;
            
            _ContentDelegate = contentDelegate;
            _ContextDelegate = contextDelegate;
        }

        /// <summary>
        /// Page-model delegate only, so Content is always null.
        /// </summary>
        public WizardPageItem(string title, string toolTip, string viewName, Func<IWizardPageViewModel> contextDelegate) 
            : this(title, toolTip, viewName, null, contextDelegate) {}

        /// <summary>
        /// Content delegate only, so Context is always null.
        /// </summary>
        public WizardPageItem(string title, string toolTip, string viewName, Func<object> contentDelegate) 
            : this(title, toolTip, viewName, contentDelegate, null) {}

        /// <summary>
        /// No delegates, so Content and Context are always null.
        /// </summary>
        public WizardPageItem(string title, string toolTip, string viewName) : this(title, toolTip, viewName, null, null) {}
    }
}
