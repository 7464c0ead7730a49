/*
 * Models relationships between entities. An association links a source entity to a target named by
 * identifier, carries column references and serves as a graph edge. A composition is an
 * association with a join type, owned by a composite entity. The collection sets each added
 * composition's owner to its composite entity.
 */
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
	public class DataCompositionCollection : ElementCollection<DataCompositeEntity, DataComposition> 
	{ 
		public DataCompositionCollection(DataCompositeEntity parent)
			: base(parent)
		{ }

		public DataCompositionCollection(DataCompositeEntity parent, DataCompositionCollection original)
			: base(parent, original) 
    { }

		/// <summary>
		/// Points the added composition at the composite entity that owns this collection.
		/// </summary>
		protected override void InsertItem(DataCompositeEntity parent, DataComposition item) 
		{
			item.Entity = parent; 
		}
	}

	public class DataAssociation : DataElement<DataAssociation>, 
		IDataAssociation,
		QuikGraph.IEdge<DataEntity>
  {
    private readonly DataReferenceCollection _References;

    public string SourceName { get; set; }

    public string TargetName { get; set; }

    public DataReferenceCollection References { get { return _References; } }

		/// <summary>
		/// Compares names only, so an association whose source and target names are equal counts as
		/// self-referencing.
		/// </summary>
		public bool IsSelfReferencing { get { return SourceName == TargetName; } }

		[XmlIgnore]
    public DataEntity Source { get; set; }

    [XmlIgnore]
    public DataEntity Target 
		{
			// Looked up on every read by identifier alone in the source entity's data source.
			// Source must be set first, and the result is null when no entity matches.
			get { return Source.Source.Entities.Where(e => e.Identifier == TargetName).SingleOrDefault(); }
			
		}

    public DataAssociation() 
		{
			_References = new DataReferenceCollection(this); 
		}

		protected DataAssociation (DataAssociation original) : base (original)
		{
      Source = original.Source;
      SourceName = original.SourceName;
      TargetName = original.TargetName;
      // Builds a new reference collection, owned by the clone, from the original's references.
      _References = new DataReferenceCollection(this, original.References);
		}

    public IDataEntity GetSource()
    {
      return Source;
    }

    public IDataEntity GetTarget()
    {
      return Target;
    }

    public System.Collections.Generic.IList<IDataReference> GetReferences()
    {
      return References.Cast<IDataReference>().ToList();
    }

    public IDataSource GetDataSource()
    {
      return Source.Source;
    }

    protected override DataAssociation DoClone()
		{
			return new DataAssociation(this);
		}
	}

	public class DataComposition : DataAssociation,
		IDataElement<DataComposition>,
    IDataComposition
  {
    public JoinType JoinType { get; set; }

    [XmlIgnore]
    public new DataCompositeEntity Entity 
    { 
      get; 
      set; 
    }

    public DataComposition() { }

    public DataComposition(DataAssociation original) : base(original)
    {
      Source = original.Source;
    }

		protected DataComposition (DataComposition original) : base (original)
		{
			JoinType = original.JoinType;
		}

		public new DataComposition Clone()
		{
			return new DataComposition(this);
		}

		protected override DataAssociation DoClone()
		{
			return new DataComposition(this);
		}
	}
}
