using Framework.Interactivity;
using Microsoft.Practices.Prism.Regions;

namespace Framework.Navigation
{   
    /// <summary>
    /// Leverages the item collection functionality of the CommandItemsController class to plug 
    /// functionality for coordinating the contents a single region to the values of its items.
    /// <remarks>No item can be removed as long as its region and view objects exists.</remarks>
    /// </summary>
    public class RegionSwitchMenu : CommandItemsController<RegionView>
    {
        private readonly RegionViewController _Controller;

        private RegionView _SelectedItem;

        protected RegionViewController Controller
        {
            get { return _Controller; }
        }

        /// <summary>
        /// Determines the currently selected item in the collection.
        /// </summary>
        public RegionView SelectedItem
        {
            get { return _SelectedItem; }

            protected set
            {
                // The notification is raised only when the reference actually changes.
                if (value != _SelectedItem)
                {
                    _SelectedItem = value;

                    RaisePropertyChanged(() => this.SelectedItem);
                }
            }
        }
     
        /// <summary>
        /// Initializes a new instance of the <see cref="RegionSwitchMenu"/> class.
        /// </summary>
        public RegionSwitchMenu(IRegionManager regionManager)
        {
            // This menu uses its own controller instance, but the region manager it shares decides
            // which regions exist.
            _Controller = new RegionViewController(regionManager);
        }        

        /// <summary>
        /// Monitors the ExecuteCommand method before it is called.
        /// Allows alternative processing of incoming command data before user code is invoked; called before ExecuteCommand method.
        /// </summary>
        protected override void OnExecuteCommand(CommandItem<RegionView> command)
        {
            // Passes no model, so only the RegionView's own Context is applied. The selection
            // changes only when navigation succeeded.
            if (Controller.NavigateTo(command.Parameter, null))
            {
                Items.SelectedItem = command;
                SelectedItem = command.Parameter;
            }
        }

        /// <summary>
        /// Monitors the CanExecuteCommand method before it is called.
        /// Allows alternative processing of incoming command data before user code is invoked; called before CanExecuteCommand method.
        /// </summary>
        protected override bool CanExecuteCommand(CommandItem<RegionView> command)
        {
            // A null command or a null parameter reports as executable. Only an actual RegionView
            // is checked against the region manager.
            return ((command == null) || (command.Parameter == null) || Controller.CanNavigateTo(command.Parameter));
        }
    }
}
