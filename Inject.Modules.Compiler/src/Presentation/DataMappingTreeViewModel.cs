using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Tree of a data mapping: its sources, their entities and the entities' properties. Insert maps
	/// the data tree's selected source, entity or property to the model tree's selected model,
	/// classifier or property; remove and remap act on the selected mapping; the filter keeps the
	/// mappings of the elements the editor's filter names. Every command reads the selections when
	/// it runs.
	/// </summary>
	public class DataMappingTreeViewModel : TreeViewModel, IDataMappingTreeViewModel
	{
		#region Fields
		private readonly DataMapping _Mapping;
		private readonly ITreeViewModel _ModelTree;
		private readonly ITreeViewModel _DataTree;
		private readonly Func<DataMappingFilter> _Filter;
		private readonly DelegateCommand<object> _InsertCommand;
		private readonly DelegateCommand<object> _FilterCommand;
		private readonly DelegateCommand<object> _RemapCommand;
		#endregion
		#region Properties
		public ICommand InsertCommand { get { return _InsertCommand; } }
		public ICommand FilterCommand { get { return _FilterCommand; } }
		public ICommand RemapCommand { get { return _RemapCommand; } }
		private Model Model { get { return _Mapping.Application.Model; } }
		#endregion
		#region Constructors
		public DataMappingTreeViewModel(DataMapping mapping, ITreeViewModel modelTree, ITreeViewModel dataTree, Func<DataMappingFilter> filter)
			: base(new ITreeViewItemModel[0])
		{
			_Mapping = mapping;
			_ModelTree = modelTree;
			_DataTree = dataTree;
			_Filter = filter;
			_InsertCommand = new DelegateCommand<object>(OnInsert, CanInsert);
			_FilterCommand = new DelegateCommand<object>(o => InsertChildren(), o => true);
			_RemapCommand = new DelegateCommand<object>(OnRemap, CanRemap);
			foreach (var tree in new[] { modelTree, dataTree }.OfType<INotifyPropertyChanged>())
				tree.PropertyChanged += (s, e) => RaiseSelectedItemChanged();
			InsertChildren();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Builds the tree again from the mapping, leaving out the nodes the filter rejects.
		/// </summary>
		private void InsertChildren()
		{
			var filter = _Filter();
			Items.Clear();
			foreach (var source in _Mapping.Sources)
			{
				var sourceNode = new DataMappingTreeViewItemModel<DataSource, DataSourceMapping>(source, null, _Mapping, s => s.SourceName,
					s => s.ModelUid == Model.Uid, (s, f) => f.ModelUid == Guid.Empty && f.EntityName == null || s.Entities.Any(e => Satisfy(e, f)), RemapCommand,
					new DataSourceMappingTriggerFactoryCollectionFactory(), f => new DataSourceMappingTrigger(f));
				if (!sourceNode.Satisfy(filter))
					continue;
				Items.Add(sourceNode);
				foreach (var entity in source.Entities)
				{
					var entityNode = new DataMappingTreeViewItemModel<DataEntity, DataEntityMapping>(entity, sourceNode, _Mapping, e => e.EntityName,
						e => Model.Find(e.EntityUid) != null, Satisfy, RemapCommand,
						new DataEntityMappingTriggerFactoryCollectionFactory(), f => new DataEntityMappingTrigger(f));
					if (!entityNode.Satisfy(filter))
						continue;
					sourceNode.InsertChild(entityNode);
					foreach (var property in entity.Properties)
					{
						var propertyNode = new DataPropertyMappingViewModel(property, entityNode, _Mapping, p => Model.Find(p.PropertyUid) != null, Satisfy, RemapCommand);
						if (propertyNode.Satisfy(filter))
							entityNode.InsertChild(propertyNode);
					}
				}
			}
		}
		private static bool Satisfy(DataEntityMapping entity, DataMappingFilter filter)
		{
			return (filter.ModelUid == Guid.Empty || entity.EntityUid == filter.ModelUid || entity.Properties.Any(p => p.PropertyUid == filter.ModelUid))
				&& (filter.EntityName == null || entity.EntityName == filter.EntityName && (filter.PropertyName == null || entity.Properties.Any(p => p.PropertyName == filter.PropertyName)));
		}
		private static bool Satisfy(DataPropertyMapping property, DataMappingFilter filter)
		{
			return (filter.ModelUid == Guid.Empty || property.PropertyUid == filter.ModelUid || property.Entity.EntityUid == filter.ModelUid)
				&& (filter.EntityName == null || property.Entity.EntityName == filter.EntityName && (filter.PropertyName == null || property.PropertyName == filter.PropertyName));
		}
		/// <summary>
		/// The data tree's selected element (a source, entity or property node).
		/// </summary>
		private object SelectedData
		{
			get
			{
				var item = _DataTree.SelectedItem;
				if (item is SolutionTreeViewItemModel<DataSource>)
					return ((SolutionTreeViewItemModel<DataSource>)item).Item;
				if (item is SolutionTreeViewItemModel<DataEntity>)
					return ((SolutionTreeViewItemModel<DataEntity>)item).Item;
				if (item is SolutionTreeViewItemModel<DataProperty>)
					return ((SolutionTreeViewItemModel<DataProperty>)item).Item;
				return null;
			}
		}
		/// <summary>
		/// The model tree's selected element: the model, a classifier or a property's node.
		/// </summary>
		private object SelectedModel
		{
			get
			{
				var item = _ModelTree.SelectedItem;
				if (item is IValueViewModel)
					return item;
				var element = item as IModelElementModel;
				if (element == null)
					return null;
				if (element.EntityUid != Guid.Empty)
					return Model.Find<Classifier>(element.EntityUid);
				return element.ModelUid == Model.Uid ? Model : null;
			}
		}
		private void OnInsert(object parameter)
		{
			object model = SelectedModel, data = SelectedData;
			if (model is Model && data is DataSource)
				DataSourceMappingBuilder.Build(_Mapping, (Model)model, (DataSource)data);
			else if (model is Classifier && data is DataEntity)
				DataEntityMappingBuilder.Build(_Mapping, (Classifier)model, (DataEntity)data);
			else
			{
				var value = (IValueViewModel)model;
				DataPropertyMappingBuilder.Build(_Mapping, value.Classifier, value.Value, value.Converter, (DataProperty)data);
			}
			InsertChildren();
			_InsertCommand.RaiseCanExecuteChanged();
		}
		/// <summary>
		/// A source is mapped once to the model, an entity once in the mapping, a property as its
		/// mapping's mode admits.
		/// </summary>
		private bool CanInsert(object parameter)
		{
			object model = SelectedModel, data = SelectedData;
			if (model is Model && data is DataSource)
				return new DataSourceMappingLocator().Resolve(_Mapping, (Model)model, (DataSource)data) == null;
			if (model is Classifier && data is DataEntity)
				return DataEntityMappingBuilder.CanBuild(_Mapping, (Classifier)model, (DataEntity)data)
					&& DataEntityMappingBuilder.CanMap(_Mapping, Model, (DataEntity)data);
			var value = model as IValueViewModel;
			return value != null && data is DataProperty && DataPropertyMappingBuilder.CanCreate(_Mapping, value.Classifier, value.Value, (DataProperty)data);
		}
		protected override void OnRemove(ITreeViewItemModel model)
		{
			if (SelectedItem is DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)
				_Mapping.Sources.Remove(((DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)SelectedItem).Item);
			else if (SelectedItem is DataPropertyMappingViewModel)
			{
				var property = ((DataPropertyMappingViewModel)SelectedItem).Item;
				property.Entity.Properties.Remove(property);
			}
			else
			{
				var entity = ((DataMappingTreeViewItemModel<DataEntity, DataEntityMapping>)SelectedItem).Item;
				entity.Source.Entities.Remove(entity);
			}
			SelectedItem = null;
			InsertChildren();
			RaiseSelectedItemChanged();
		}
		protected override bool CanRemove(ITreeViewItemModel model)
		{
			return SelectedItem is IDataMappingTreeViewItemModel;
		}
		/// <summary>
		/// Points the selected mapping at the selected data element, else at the selected model
		/// element; the builders allow it only where the old one is gone.
		/// </summary>
		private void OnRemap(object parameter)
		{
			object model = SelectedModel, data = SelectedData;
			if (SelectedItem is DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)
			{
				var source = ((DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)SelectedItem).Item;
				if (data is DataSource && DataSourceMappingBuilder.CanRemap(source, (DataSource)data))
					DataSourceMappingBuilder.Remap(source, (DataSource)data);
				else
					DataSourceMappingBuilder.Remap(source, (Model)model);
			}
			else if (SelectedItem is DataPropertyMappingViewModel)
			{
				var property = ((DataPropertyMappingViewModel)SelectedItem).Item;
				if (data is DataProperty && DataPropertyMappingBuilder.CanRemap(property, (DataProperty)data))
					DataPropertyMappingBuilder.Remap(property, (DataProperty)data);
				else
					DataPropertyMappingBuilder.Remap(property, ((IValueViewModel)model).Value);
			}
			else
			{
				var entity = ((DataMappingTreeViewItemModel<DataEntity, DataEntityMapping>)SelectedItem).Item;
				if (data is DataEntity && DataEntityMappingBuilder.CanRemap(entity, (DataEntity)data))
					DataEntityMappingBuilder.Remap(entity, (DataEntity)data);
				else
					DataEntityMappingBuilder.Remap(entity, (Classifier)model);
			}
			InsertChildren();
		}
		private bool CanRemap(object parameter)
		{
			object model = SelectedModel, data = SelectedData;
			if (SelectedItem is DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)
			{
				var source = ((DataMappingTreeViewItemModel<DataSource, DataSourceMapping>)SelectedItem).Item;
				return data is DataSource && DataSourceMappingBuilder.CanRemap(source, (DataSource)data)
					|| model is Model && DataSourceMappingBuilder.CanRemap(source, (Model)model);
			}
			if (SelectedItem is DataPropertyMappingViewModel)
			{
				var property = ((DataPropertyMappingViewModel)SelectedItem).Item;
				return data is DataProperty && DataPropertyMappingBuilder.CanRemap(property, (DataProperty)data)
					|| model is IValueViewModel && DataPropertyMappingBuilder.CanRemap(property, ((IValueViewModel)model).Value);
			}
			if (SelectedItem is DataMappingTreeViewItemModel<DataEntity, DataEntityMapping>)
			{
				var entity = ((DataMappingTreeViewItemModel<DataEntity, DataEntityMapping>)SelectedItem).Item;
				return data is DataEntity && DataEntityMappingBuilder.CanRemap(entity, (DataEntity)data)
					|| model is Classifier && DataEntityMappingBuilder.CanRemap(entity, (Classifier)model);
			}
			return false;
		}
		/// <summary>
		/// The commands follow the three trees' selections.
		/// </summary>
		protected override void RaiseSelectedItemChanged()
		{
			base.RaiseSelectedItemChanged();
			_InsertCommand.RaiseCanExecuteChanged();
			_RemapCommand.RaiseCanExecuteChanged();
		}
		#endregion
	}
}
