/*
 * Holds per-column default settings within an entity mapping, copied either from another default
 * or from a DataProperty. The collection keeps each default attached to one entity mapping: it
 * removes the default from its previous owner before setting Entity.
 */
using System;
using System.Xml.Serialization;
using Framework;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
	public class DataPropertyDefaultCollection : ElementCollection<DataEntityMapping, DataPropertyDefault>
	{
		public DataPropertyDefaultCollection(DataEntityMapping parent)
			: base(parent)
		{ }

    public DataPropertyDefaultCollection(DataEntityMapping parent, DataPropertyDefaultCollection original)
      : base(parent, original)
    { }

		/// <summary>
		/// Because the default is removed from its old owner first, moving it between mappings
		/// leaves it listed only under the new one.
		/// </summary>
		protected override void InsertItem(DataEntityMapping parent, DataPropertyDefault item)
		{
			if (item.Entity != null)
				item.Entity.Defaults.Remove(item);
			item.Entity = parent;
		}
	}

	public class DataPropertyDefault : TriggeredMappingElement<DataProperty, DataPropertyDefault>
	{
		#region Fields
		public int Ordinal { get; set; }
		
		public string Schema { get; set; }
		
		public TypeInfo TypeInfo { get; set; }
		
		public object DefaultValue { get; set; }

		public bool AutoIncrement { get; set; }

		public bool IsPrimaryKey { get; set; }

		public bool IsNullable { get; set; }

		public bool IsReadOnly { get; set; }

		public bool IsUnique { get; set; }

		/// <summary>
		/// Null when no TypeInfo is set.
		/// </summary>
		[XmlIgnore]
		public Type PropertyType
		{
			get { return (TypeInfo != null) ? TypeInfo.Type : null; }
		}

		[XmlIgnore]
		public DataEntityMapping Entity { get; set; }
		#endregion

		/// <summary>
		/// Name comes from the base copy; Schema is copied here. TypeInfo must
		/// be non-null.
		/// </summary>
		protected DataPropertyDefault (DataPropertyDefault original) : base (original) 
		{
			Ordinal = original.Ordinal;
			Schema = original.Schema;
			TypeInfo = original.TypeInfo.Clone();
			AutoIncrement = original.AutoIncrement;
			// DefaultValue is an object, so only the reference is copied, not the value it points
			// to.
			DefaultValue = original.DefaultValue;
			IsPrimaryKey = original.IsPrimaryKey;
			IsNullable = original.IsNullable;
			IsReadOnly = original.IsReadOnly;
			IsUnique = original.IsUnique;
		}

    /// <summary>
    /// Takes the name, the ordinal and the flags from the property; Schema is left unset. TypeInfo
    /// is cloned, so the property's TypeInfo must not be null.
    /// </summary>
    public DataPropertyDefault(DataProperty property)
    {
      Name = property.Name;
			Ordinal = property.Ordinal;
      TypeInfo = property.TypeInfo.Clone();
      AutoIncrement = property.AutoIncrement;
			DefaultValue = property.DefaultValue;
			IsPrimaryKey = property.IsPrimaryKey;
			IsNullable = property.IsNullable;
			IsReadOnly = property.IsReadOnly;
			IsUnique = property.IsUnique;
    }

		public DataPropertyDefault(){} 

		protected override DataPropertyDefault DoClone()
		{
			return new DataPropertyDefault(this);
		}
	}
}
