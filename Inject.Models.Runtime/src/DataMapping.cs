/*
 * Models the mapping tree from an application down to data sources, entity mappings and property
 * mappings, with helpers that search the tree and check it against the application's model. Each
 * collection sets the parent back-reference when an item is inserted, and the entity mapping
 * collection also detaches a moved item from its previous parent. DataMappingEnumeration walks the
 * tree depth-first: each source, then each of its entities, each followed by that entity's
 * properties. Find relies on that order and returns the first element with the given uid.
 */
using System;
using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
  public static class DataMappingExtensions
  {
    public static IMappingElement Find(this DataMapping mapping, Guid uid)
    {
      foreach(var element in new DataMappingEnumeration(mapping))
        if (element.Uid == uid) return element;
      return null;
    }

    /// <summary>
    /// Returns null both when no element has the uid and when the element found is not a T.
    /// </summary>
    public static T Find<T>(this DataMapping mapping, Guid uid) where T : class, IMappingElement
    {
      return Find(mapping, uid) as T;
    }

    /// <summary>
    /// Matches on EntityUid, the model entity id, not on the mapping element's own Uid.
    /// </summary>
    public static DataEntityMapping FindEntity(this DataMapping mapping, Guid uid)
    {
      foreach (var source in mapping.Sources)
        foreach(var entity in source.Entities)
          if (entity.EntityUid == uid)
            return entity;
      return null;
    }

    /// <summary>
    /// Returns false at the first source whose model uid differs from the application model's uid,
    /// or at the first entity or property the model cannot find as a Classifier or Property. A
    /// mapping with no sources counts as matching. Application must be set.
    /// </summary>
    public static bool IsMatchingModel(this DataMapping mapping)
    {
      var model = mapping.Application.Model;
      foreach (var source in mapping.Sources)
      {
        if (source.ModelUid != model.Uid) return false;
        foreach(var entity in source.Entities)
        {
          if (model.Find<Classifier>(entity.EntityUid) == null) return false;
          foreach(var property in entity.Properties)
            if (model.Find<Property>(property.PropertyUid) == null) return false;
        }
      }
      return true;
    }
  }

  public sealed class DataMappingEnumeration : System.Collections.Generic.IEnumerable<IMappingElement>
  {
    private readonly DataMapping _Mapping;

    private DataMapping Mapping { get { return _Mapping; } }

    public DataMappingEnumeration(DataMapping mapping)
    {
      _Mapping = mapping;
    }

    #region IEnumerable
    /// <summary>
    /// Yields lazily in pre-order. For example, source S with entities E1(P1, P2) and E2 gives S,
    /// E1, P1, P2, E2.
    /// </summary>
    public System.Collections.Generic.IEnumerator<IMappingElement> GetEnumerator()
    {
      foreach (var source in Mapping.Sources)
      {
        yield return source;
        foreach (var entity in source.Entities)
        {
          yield return entity;
          foreach (var property in entity.Properties)
            yield return property;
        }
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion
  }

	public class DataEntityMapping : TriggeredMappingElement<DataEntity, DataEntityMapping>
	{
    #region Fields
		private readonly DataPropertyMappingCollection _Properties;
		private readonly DataPropertyDefaultCollection _Defaults;
		private readonly DataIntegrityConstraintCollection _Constraints;

		[XmlAttribute]
		public EntityType EntityType { get; set; }
		public Guid EntityUid { get; set; }
		public string SchemaName { get; set; }
    public string EntityName { get; set; }
    public bool IsComposite { get; set; }
		public Guid CompositeUid { get; set; }
		public bool IdentityOn { get; set; }
    public bool CanSelect { get; set; }
    public bool CanInsert { get; set; }
    public bool CanUpdate { get; set; }
    public bool CanDelete { get; set; }
    public DataPropertyMappingCollection Properties { get { return _Properties; } }
		public DataPropertyDefaultCollection Defaults { get { return _Defaults; } }
    public DataIntegrityConstraintCollection Constraints { get { return _Constraints; } }
    /// <summary>
    /// Same rule as on DataEntity: a view is a mapping with insert, update and delete all disabled.
    /// </summary>
    public bool IsView
    {
      get { return !CanInsert && !CanUpdate && !CanDelete; }
    }


    [XmlIgnore]
    public DataSourceMapping Source { get; set; }
    #endregion

		public DataEntityMapping()
		{
      // The child collections are created with this mapping as their parent, so inserted items get
      // their Entity set.
      _Defaults = new DataPropertyDefaultCollection(this);
      _Properties = new DataPropertyMappingCollection(this);
			_Constraints = new DataIntegrityConstraintCollection(this);
		}

    protected DataEntityMapping(DataEntityMapping original) : base(original)
    {
      EntityType = original.EntityType;
      EntityUid = original.EntityUid;
      SchemaName = original.SchemaName;
      EntityName = original.EntityName;
			IdentityOn = original.IdentityOn;
			CanSelect = original.CanSelect;
			CanInsert = original.CanInsert;
			CanUpdate = original.CanUpdate;
			CanDelete = original.CanDelete;
      // The child collections are rebuilt under the clone from the original's items.
      _Defaults = new DataPropertyDefaultCollection(this, original.Defaults);
      _Properties = new DataPropertyMappingCollection(this, original.Properties);
			_Constraints = new DataIntegrityConstraintCollection(this, original.Constraints);
		}

		protected override DataEntityMapping DoClone()
		{
      return new DataEntityMapping(this);
		}
	}
	
	public class DataEntityMappingCollection : ElementCollection<DataSourceMapping, DataEntityMapping>
	{
		public DataEntityMappingCollection(DataSourceMapping parent)
			: base(parent)
		{ }

    public DataEntityMappingCollection(DataSourceMapping parent, DataEntityMappingCollection original)
      : base(parent, original)
    { }

		/// <summary>
		/// A mapping moved from another source is first removed from that source's Entities, so it
		/// belongs to one source at a time.
		/// </summary>
		protected override void InsertItem(DataSourceMapping parent, DataEntityMapping item)
    {
      if (item.Source != null)
        item.Source.Entities.Remove(item);
			item.Source = parent; 
		}
	}

	public class DataMapping : MappingElement<DataMapping>
	{
    #region Fields
		private readonly DataSourceMappingCollection _Sources;

    public bool ReadMode {get; set;}

    public bool WriteMode { get; set; }

    public string Version { get; set; }

    public string Localization { get; set; }

    public DataSourceMappingCollection Sources { get { return _Sources;} }

    /// <summary>
    /// Not serialized; DataMappingCollection sets it when the mapping is added to an application.
    /// </summary>
    [XmlIgnore]
    public Application Application { get; set; }
    #endregion

		protected DataMapping (DataMapping original) : base (original) 
		{ 
			Version = original.Version;
			ReadMode = original.ReadMode;
			WriteMode = original.WriteMode;
			Localization = original.Localization;
			_Sources = new DataSourceMappingCollection(this, original.Sources);
		}

		public DataMapping() 
		{
			_Sources = new DataSourceMappingCollection(this);
		}

		protected override DataMapping DoClone()
		{
			return new DataMapping(this);
		}
	}

  public class DataMappingCollection : ElementCollection<Application, DataMapping>
  {
    public DataMappingCollection(Application parent)
      : base(parent)
    { }

    public DataMappingCollection(Application parent, DataMappingCollection original)
      : base(parent, original)
    { }

		/// <summary>
		/// Only sets the back-reference. Unlike the entity collections, this does not remove the
		/// mapping from a previous application.
		/// </summary>
		protected override void InsertItem(Application parent, DataMapping item)
    {
      item.Application = parent; 
		}
  }
}
