using Framework.Collections;
using System.ComponentModel;


namespace Framework.Presentation
{
    /// <summary>
    /// Represents model of ribbon tab UI control.
    /// </summary>
    public interface IRibbonTabModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets view models associated with ribbongroup UI elements.
        /// </summary>
        IObservableEnumerable<IRibbonGroupModel> Groups { get; }

        /// <summary>
        /// Gets name of region for ribbon group views.
        /// </summary>
        string RegionName { get; }

        /// <summary>
        /// Adds ribbon group to group collection.
        /// </summary>
        void Add(IRibbonGroupModel group);

        /// <summary>
        /// Determines whether group collection conatins a specific value.
        /// </summary>
        bool Contains(IRibbonGroupModel group);

        /// <summary>
        /// Removes group from group collection.
        /// </summary>
        bool Remove(IRibbonGroupModel group);
    }

    /// <summary>
    /// Represents model of ribbon UI control.
    /// </summary>
    public interface IRibbonViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets view model associated with applicationmenu UI element.
        /// </summary>
        IRibbonApplicationMenuModel ApplicationMenu { get; }

        /// <summary>
        /// Gets view models associated with ribbontab UI elements.
        /// </summary>
        IObservableEnumerable<IRibbonTabModel> Tabs { get; }

        /// <summary>
        /// Gets name of region for gibbontab views.
        /// </summary>
        string RegionName { get; }

        /// <summary>
        /// Adds ribbon tab to tab collection.
        /// </summary>
        void Add(IRibbonTabModel group);

        /// <summary>
        /// Determines whether tab collection conatins a specific value.
        /// </summary>
        bool Contains(IRibbonTabModel group);

        /// <summary>
        /// Removes tab from tab collection.
        /// </summary>
        bool Remove(IRibbonTabModel group);
    }
}
