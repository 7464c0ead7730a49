/*
 * Holds a ribbon tab's groups in an observable list together with the name of the region the tab
 * belongs to. Add, Contains and Remove forward to that list.
 */
using System.Collections.Generic;

using Framework.Collections;

namespace Framework.Presentation
{
    public class RibbonTabModel : ViewModel, IRibbonTabModel
    {
        /// <summary>
        /// Protected so subclasses can edit the list directly, bypassing Add and Remove.
        /// </summary>
        protected readonly ObservableList<IRibbonGroupModel> _Groups;
        private readonly string _RegionName;

        public IObservableEnumerable<IRibbonGroupModel> Groups
        {
            get { return _Groups; }
        }

        public string RegionName
        {
            get { return _RegionName; }
        }

        public RibbonTabModel(IEnumerable<IRibbonGroupModel> groups, string regionName)
        {
            _Groups = new ObservableList<IRibbonGroupModel>(groups);
            _RegionName = regionName;
        }

        /// <summary>
        /// Starts the tab with exactly one group.
        /// </summary>
        public RibbonTabModel(RibbonGroupModel group, string regionName)
        {
            _Groups = new ObservableList<IRibbonGroupModel>(new[] { group });
            _RegionName = regionName;
        }

        /// <summary>
        /// Starts empty; groups come later through Add.
        /// </summary>
        public RibbonTabModel(string regionName)
        {
            _Groups = new ObservableList<IRibbonGroupModel>();
            _RegionName = regionName;
        }

        public void Add(IRibbonGroupModel group)
        {
            _Groups.Add(group);
        }

        public bool Contains(IRibbonGroupModel group)
        {
            return _Groups.Contains(group);
        }

        public bool Remove(IRibbonGroupModel group)
        {
            return _Groups.Remove(group);
        }
    }
}
