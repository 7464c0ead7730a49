using System;
using System.ComponentModel;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The mapping editor of one data mapping: the solution's model, the connections' data and the
	/// mapping's tree between them. The toolbar's items carry no parameter: the mapping tree's
	/// commands read the three selections when they run. With a filter on, the mapping tree keeps
	/// the mappings of the element selected in the model tree, the data tree, or both.
	/// </summary>
	public class IntegrationViewModel : ViewModel, IIntegrationViewModel
	{
		#region Fields
		private readonly DataMapping _Mapping;
		private readonly CommandItemCollection<object> _Toolbar;
		private readonly IModelTreeViewModel _ModelTreeView;
		private readonly IConnectionGroupTreeViewModel _DataTreeView;
		private readonly IDataMappingTreeViewModel _MappingTreeView;
		private readonly IIntegrationHelpPopupModel _HelpPopup;
		private bool _EnableModelFilter;
		private bool _EnableDataFilter;
		private bool _ShowHelpPopup;
		#endregion
		#region Properties
		public string Name { get { return _Mapping.Name; } }
		public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }
		public IModelTreeViewModel ModelTreeView { get { return _ModelTreeView; } }
		public IConnectionGroupTreeViewModel DataTreeView { get { return _DataTreeView; } }
		public IDataMappingTreeViewModel MappingTreeView { get { return _MappingTreeView; } }
		public IIntegrationHelpPopupModel HelpPopup { get { return _HelpPopup; } }
		public bool EnableModelFilter
		{
			get { return _EnableModelFilter; }
			set
			{
				if (_EnableModelFilter != value)
				{
					_EnableModelFilter = value;
					RaisePropertyChanged(() => EnableModelFilter);
					MappingTreeView.FilterCommand.Execute(null);
				}
			}
		}
		public bool EnableDataFilter
		{
			get { return _EnableDataFilter; }
			set
			{
				if (_EnableDataFilter != value)
				{
					_EnableDataFilter = value;
					RaisePropertyChanged(() => EnableDataFilter);
					MappingTreeView.FilterCommand.Execute(null);
				}
			}
		}
		public bool ShowHelpPopup
		{
			get { return _ShowHelpPopup; }
			set
			{
				if (_ShowHelpPopup != value)
				{
					_ShowHelpPopup = value;
					RaisePropertyChanged(() => ShowHelpPopup);
				}
			}
		}
		#endregion
		#region Constructors
		public IntegrationViewModel(DataMapping mapping)
		{
			_Mapping = mapping;
			_ModelTreeView = new ModelTreeViewModel(mapping.Application.Model);
			_DataTreeView = new ConnectionGroupTreeViewModel(mapping);
			_MappingTreeView = new DataMappingTreeViewModel(mapping, _ModelTreeView, _DataTreeView, BuildFilter);
			_HelpPopup = new IntegrationHelpPopupModel(_ModelTreeView, _DataTreeView);
			_ModelTreeView.PropertyChanged += (s, e) => { if (EnableModelFilter) MappingTreeView.FilterCommand.Execute(null); };
			((INotifyPropertyChanged)_DataTreeView).PropertyChanged += (s, e) => { if (EnableDataFilter) MappingTreeView.FilterCommand.Execute(null); };

			_Toolbar = new CommandItemCollection<object>();
			_Toolbar.Add(new CommandItem<object>("Map", CompilerModulePackUris.Btn24x24MapClassifierUri, MappingTreeView.InsertCommand));
			_Toolbar.Add(new CommandItem<object>("Remove Mapping", CompilerModulePackUris.Btn24x24RemoveMappingUri, MappingTreeView.RemoveCommand));
			_Toolbar.Add(new CommandItem<object>("Remap", CompilerModulePackUris.Btn24x24RemapDataUri, MappingTreeView.RemapCommand));
			_Toolbar.Add(new CommandItem<object>("Filter", null, MappingTreeView.FilterCommand));
		}
		#endregion
		#region Methods
		/// <summary>
		/// The model tree names a classifier or a property; the data tree an entity or a property.
		/// </summary>
		private DataMappingFilter BuildFilter()
		{
			var filter = new DataMappingFilter();
			var model = EnableModelFilter ? ModelTreeView.SelectedItem as IModelElementModel : null;
			if (model != null)
				filter.ModelUid = model.PropertyUid != Guid.Empty ? model.PropertyUid : model.EntityUid;
			var data = EnableDataFilter ? DataTreeView.SelectedItem : null;
			if (data is SolutionTreeViewItemModel<DataEntity>)
				filter.EntityName = ((SolutionTreeViewItemModel<DataEntity>)data).Item.Identifier;
			else if (data is SolutionTreeViewItemModel<DataProperty>)
			{
				var property = ((SolutionTreeViewItemModel<DataProperty>)data).Item;
				filter.EntityName = property.Entity.Identifier;
				filter.PropertyName = property.Identifier;
			}
			return filter;
		}
		#endregion
	}
}
