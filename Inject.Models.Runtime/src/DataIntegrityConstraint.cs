/*
 * Holds a referential constraint between two mapped entities: the source and target names plus the
 * pairs of key columns. The collection keeps each constraint attached to a single entity mapping.
 */
using System.Xml.Serialization;
using Framework;

namespace Inject.Models.Runtime
{
	public class DataIntegrityConstraintCollection : ElementCollection<DataEntityMapping, DataIntegrityConstraint>
	{
		public DataIntegrityConstraintCollection(DataEntityMapping parent)
			: base(parent)
		{ }

		public DataIntegrityConstraintCollection(DataEntityMapping parent, DataIntegrityConstraintCollection original)
			: base(parent, original)
		{ }

		/// <summary>
		/// Removes the item from its previous entity mapping's constraints before re-pointing it,
		/// so a constraint moved between mappings is not listed under both.
		/// </summary>
		protected override void InsertItem(DataEntityMapping parent, DataIntegrityConstraint item)
		{
			if (item.Entity != null)
				item.Entity.Constraints.Remove(item);
			item.Entity = parent; 
		}
	}

	public class DataIntegrityConstraint : MappingElement<DataIntegrityConstraint>
	{
		#region Fields
    private readonly DataKeyMappingCollection _Keys;

    public string SourceName { get; set; }
    
    public string TargetName { get; set; }

    public DataKeyMappingCollection Keys { get { return _Keys; } }

    [XmlIgnore]
    public DataEntityMapping Entity { get; set; }
		#endregion

    public DataIntegrityConstraint ()
		{
      _Keys = new DataKeyMappingCollection();
		}

		/// <summary>
		/// Copies the association's identifier and names and turns each reference into a key
		/// mapping. An association with two references gives two key pairs.
		/// </summary>
		public DataIntegrityConstraint(DataAssociation association) : this()
		{
			Name = association.Identifier;
			SourceName = association.SourceName;
			TargetName = association.TargetName;
			foreach(var r in association.References)
				Keys.Add(new DataKeyMapping(r.SourceName, r.TargetName));
		}

		protected DataIntegrityConstraint (DataIntegrityConstraint original) : base (original) 
		{
			SourceName = original.SourceName;
			TargetName = original.TargetName;
			// The collection's copy constructor clones the key mappings one by one.
			_Keys = new DataKeyMappingCollection(original.Keys);
    }

		protected override DataIntegrityConstraint DoClone()
		{
			return new DataIntegrityConstraint(this);
		}
	}
}
