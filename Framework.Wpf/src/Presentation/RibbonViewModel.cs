/*
 * View model for a ribbon: a mutable list of tab models plus an application menu and a region name
 * fixed at construction. Tabs hands out the list through the IObservableEnumerable interface,
 * while Add, Contains and Remove work on the underlying ObservableList, so changes made through
 * them reach anything observing Tabs.
 */
using System;
using Framework.Collections;

namespace Framework.Presentation
{
    public class RibbonViewModel : ViewModel, IRibbonViewModel
    {
        #region Public member(s)

        public IObservableEnumerable<IRibbonTabModel> Tabs
        {
            get { return _Tabs; }
        }

        public IRibbonApplicationMenuModel ApplicationMenu
        {
            get { return _ApplicationMenu; }
        }

        public String RegionName
        {
            get { return _RegionName; }
        }
        
        #endregion

        #region Public methods

        public void Add(IRibbonTabModel tab)
        {
            _Tabs.Add(tab);
        }

        public bool Contains(IRibbonTabModel tab)
        {
            return _Tabs.Contains(tab);
        }

        public bool Remove(IRibbonTabModel tab)
        {
            return _Tabs.Remove(tab);
        }

        #endregion

        #region Protected member(s)

        /// <summary>
        /// Protected so derived ribbons can work on the list directly; it is created once in the
        /// constructor and never replaced.
        /// </summary>
        protected readonly ObservableList<IRibbonTabModel> _Tabs;

        #endregion

        #region Private member(s)

        private readonly IRibbonApplicationMenuModel _ApplicationMenu;
        private readonly String _RegionName;

        #endregion

        #region Constructor(s)

        public RibbonViewModel(IRibbonApplicationMenuModel applicationMenu, string regionName)
            : base()
        {
            _Tabs = new ObservableList<IRibbonTabModel>();
            _ApplicationMenu = applicationMenu;
            _RegionName = regionName;
        }
        
        #endregion
    }
}
