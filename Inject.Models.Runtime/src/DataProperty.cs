/*
 * Describes one column of an entity: its type info, formatting, default value and key and
 * nullability flags. Its accessors read through TypeInfo and the owning entity.
 */
using System;
using System.Xml.Serialization;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  [XmlInclude(typeof(DataComponentProperty))]
  public class DataProperty : DataElement<DataProperty>,
    IDataProperty 
  {
    public int Ordinal { get; set; }

    public string Schema { get; set; }

    public TypeInfo TypeInfo { get; set; }

    public string Format { get; set; }

    public string Expression { get; set; }

    public object DefaultValue { get; set; }

    public bool AutoIncrement { get; set; }

    public bool IsPrimaryKey { get; set; }

    public bool IsNullable { get; set; }

    public bool IsReadOnly { get; set; }

    public bool IsUnique { get; set; }

    /// <summary>
    /// Needs Entity set. True only when the property is a primary key, auto-increments, and belongs
    /// to an entity with IdentityOn.
    /// </summary>
    [XmlIgnore]
    public bool IsIdentity 
    { get { return IsPrimaryKey && AutoIncrement && Entity.IdentityOn; } }

    [XmlIgnore]
    public Guid PropertyUid { get; set; }

    [XmlIgnore]
    public Type PropertyType
    {
      get { return (TypeInfo != null) ? TypeInfo.Type : null; }
    }

    /// <summary>
    /// Returns Int32.MinValue when there is no TypeInfo, since an int cannot be null.
    /// </summary>
    [XmlIgnore]
    public Int32 ProviderType
    {
      get { return (TypeInfo != null) ? TypeInfo.ProviderType : Int32.MinValue; }
    }

    [XmlIgnore]
    public DataEntity Entity { get; set; }

    public DataProperty() { }

    protected DataProperty(DataProperty original) : base(original)
    {
      Entity = original.Entity;
      Schema = original.Schema;
      Ordinal = original.Ordinal;
      // TypeInfo is cloned rather than shared, so the original must have a non-null TypeInfo or
      // this throws.
      TypeInfo = original.TypeInfo.Clone();
      Format = original.Format;
      Expression = original.Expression;
      PropertyUid = original.PropertyUid;
      AutoIncrement = original.AutoIncrement;
      IsPrimaryKey = original.IsPrimaryKey;
      IsNullable = original.IsNullable;
      IsReadOnly = original.IsReadOnly;
      IsUnique = original.IsUnique;
    }

    public IDataEntity GetEntity()
    {
      return Entity;
    }

    public ITypeInfo GetTypeInfo()
    {
      return TypeInfo;
    }

    public System.Collections.Generic.IList<object> GetPickList()
    {
      return null;
    }

    /// <summary>
    /// Reads TypeInfo.Size directly, so it throws when TypeInfo is null.
    /// </summary>
    public int GetWidth()
    {
      return TypeInfo.Size;
    }

    /// <summary>
    /// DataComponentProperty overrides this to return its component's data source.
    /// </summary>
    public virtual IDataSource GetDataSource()
    {
      return Entity.Source;
    }

    protected override DataProperty DoClone()
    {
      return new DataProperty(this);
    }
  }
}
