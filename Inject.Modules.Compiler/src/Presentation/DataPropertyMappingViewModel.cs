using System;
using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Mapping tree leaf of a property mapping, showing the mapped column's details.
	/// </summary>
	public class DataPropertyMappingViewModel : DataMappingTreeViewItemModel<DataProperty, DataPropertyMapping>, IDataPropertyMappingViewModel
	{
		public string PropertyEntityName { get { return Item.Entity.EntityName; } }
		public string PropertyDataType { get { return IsMatching ? Item.PropertyDataType.Name : null; } }
		public bool IsKeyProperty { get { return Item.IsPrimaryKey; } }
		public bool IsReadOnlyProperty { get { return Item.IsReadOnly; } }
		public bool IsNullableProperty { get { return Item.IsNullable; } }
		public string PropertyType { get { return Item.PropertyType != null ? Item.PropertyType.Name : null; } }
		public bool AutoIncrement { get { return Item.AutoIncrement; } }
		public bool IsPrimaryKey { get { return Item.IsPrimaryKey; } }
		public bool IsNullable { get { return Item.IsNullable; } }
		public bool IsReadOnly { get { return Item.IsReadOnly; } }
		public bool IsUnique { get { return Item.IsUnique; } }
		public bool IsIdentity { get { return Item.AutoIncrement; } }

		public DataPropertyMappingViewModel(DataPropertyMapping item, ITreeViewItemModel parent, DataMapping mapping, Func<DataPropertyMapping, bool> isMatching,
			Func<DataPropertyMapping, DataMappingFilter, bool> satisfy, ICommand remapCommand)
			: base(item, parent, mapping, p => p.PropertyName, isMatching, satisfy, remapCommand,
				new DataPropertyMappingTriggerFactoryCollectionFactory(), f => new DataPropertyMappingTrigger(f))
		{
		}
	}
}
