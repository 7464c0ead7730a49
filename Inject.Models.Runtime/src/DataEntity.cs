/*
 * Describes a table-like entity with its schema, its permitted operations, its properties and its
 * associations, plus a composite variant built from joined associations. The copy constructors
 * rebuild the child collections under the new owner but keep the same data source reference.
 * DataCompositeEntity overrides DoClone, so cloning through the base type still produces a
 * composite entity.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  [XmlInclude(typeof(DataCompositeEntity))]
  public class DataEntity : DataElement<DataEntity>,
    IDataEntity
  {
    #region Fields
    private readonly DataPropertyCollection _Properties;
    private readonly DataAssociationCollection _Associations;

    public string Schema { get; set; }
    public bool CanSelect { get; set; }
    public bool CanInsert { get; set; }
    public bool CanUpdate { get; set; }
    public bool CanDelete { get; set; }
    public bool IdentityOn { get; set; }
    public bool IsComposite { get; set; }
    public BatchingMode BatchingMode { get; set; }
    /// <summary>
    /// True only when insert, update and delete are all off. For example, CanInsert=false,
    /// CanUpdate=false and CanDelete=true gives false. CanSelect plays no part.
    /// </summary>
    public bool IsView
    {
      get { return !CanInsert && !CanUpdate && !CanDelete; }
    }
    /// <summary>
    /// Builds a new DataKey over this entity on each read.
    /// </summary>
    public DataKey Key
    {
      get { return new DataKey(this); }
    }
    public DataPropertyCollection Properties
    { 
      get { return _Properties; }
    }
    public DataAssociationCollection Associations
    {
      get { return _Associations; }
    }

    [XmlIgnore]
    public Guid EntityUid { get; set; }

    [XmlIgnore]
    public DataSource Source { get; set; }
    #endregion

    public DataEntity()
		{
			// New entities start with every operation allowed, so IsView stays false until flags
			// are cleared.
			CanSelect = CanInsert = CanUpdate = CanDelete = true;
			_Properties = new DataPropertyCollection(this); 
			_Associations = new DataAssociationCollection(this);
		}

    protected DataEntity(DataEntity original) : base(original)
		{
			Source = original.Source;
			Schema = original.Schema;
			CanSelect = original.CanSelect;
			CanInsert = original.CanInsert;
			CanUpdate = original.CanUpdate;
			CanDelete = original.CanDelete;
			IdentityOn = original.IdentityOn;
			IsComposite = original.IsComposite;
      BatchingMode = original.BatchingMode;
			_Properties = new DataPropertyCollection(this, original.Properties);
			_Associations = new DataAssociationCollection(this, original.Associations);
		}

    public IDataKey GetKey()
    {
      return Key;
    }

    /// <summary>
    /// Returns a new list on each call, so changing that list does not change Properties.
    /// </summary>
    public System.Collections.Generic.IList<IDataProperty> GetProperties()
    {
      return Properties.Cast<IDataProperty>().ToList();
    }

    public System.Collections.Generic.IList<IDataAssociation> GetAssociations()
    {
      return Associations.Cast<IDataAssociation>().ToList();
    }

    public IDataSource GetDataSource()
    {
      return Source;
    }

    protected override DataEntity DoClone()
		{
			return new DataEntity(this);
		}
	}

	public class DataCompositeEntity : DataEntity,
		IDataElement<DataCompositeEntity>,
    IDataCompositeEntity
  {
    #region Fields
    private readonly DataCompositionCollection _Compositions;

    public new DataCompositionCollection Compositions
    {
      get { return _Compositions; }
    }
    #endregion

    public DataCompositeEntity() 
		{ 
			IsComposite = true;
			_Compositions = new DataCompositionCollection(this);
		}

    /// <summary>
    /// Each association is wrapped in a composition. Only after all of them are added does the
    /// provider's join formatter produce the identifier from this entity, so these steps must stay
    /// in this order.
    /// </summary>
    public DataCompositeEntity(string name, Provider provider, System.Collections.Generic.IEnumerable<DataAssociation> associations)
      : this()
		{
			Name = name;
			foreach(var c in associations)
				Compositions.Add(new DataComposition(c));
      Identifier = ProviderIdiomFactory.Create(provider).JoinFormatter.Format(this);
		}

    /// <summary>
    /// The base copy handles the flags and properties; compositions are rebuilt here under the
    /// clone.
    /// </summary>
    protected DataCompositeEntity(DataCompositeEntity original) : base(original)
    {
      _Compositions = new DataCompositionCollection(this, original.Compositions);
    }

    public System.Collections.Generic.IList<IDataComposition> GetCompositions()
    {
      return Compositions.Cast<IDataComposition>().ToList();
    }

    public new DataCompositeEntity Clone()
		{
			return new DataCompositeEntity(this);
		}

		protected override DataEntity DoClone()
		{
			return new DataCompositeEntity(this);
		}
	}
}
