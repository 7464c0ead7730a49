/*
 * Maps one model property to a column. It stores the column's type, flags and default, plus an
 * optional value converter that is serialized as its type name. The model-dependent properties
 * walk from Entity through Source, Mapping and Application to the model and look up PropertyUid
 * there, so they need that whole parent chain set.
 */
using System;
using System.Xml.Serialization;
using Framework.Converters;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
  public class DataPropertyMapping : TriggeredMappingElement<DataProperty, DataPropertyMapping>
  {
    #region Fields
    private String _AssemblyQualifiedConverterTypeName;

    public Guid PropertyUid { get; set; }

    public String PropertyName { get; set; }

    public String ComponentName { get; set; }

    public String ComponentSchema { get; set; }

    public Int32 Ordinal { get; set; }

		public String Schema { get; set; }
		
    public TypeInfo TypeInfo { get; set; }
		
    public String Format { get; set; }

    public String Expression { get; set; }

    public Boolean AutoIncrement { get; set; }

    public Boolean IsPrimaryKey { get; set; }

    public Boolean IsNullable { get; set; }

    public Boolean IsReadOnly { get; set; }

    public Boolean IsUnique { get; set; }

    public Object DefaultValue { get; set; }


    [XmlIgnore]
    public IConverter Converter { get; set; }

    /// <summary>
    /// Serialized as the element Converter, holding the type name rather than the IConverter
    /// object.
    /// </summary>
    [XmlElement("Converter")]
    public String AssemblyQualifiedConverterTypeName 
    { 
      get
      {
        // Prefers the live converter's type name. When the stored name could not be instantiated,
        // it falls back to that text, so the value survives a save.
        return (Converter != null)
                ? Converter.GetType().AssemblyQualifiedName
                : _AssemblyQualifiedConverterTypeName;
      }
      set
      {
        try
        {
          // A null or empty value clears the converter. For an unresolvable name, Type.GetType
          // returns null and CreateInstance throws, which lands in the catch.
          Converter = String.IsNullOrEmpty(value)
                        ? null
                        : Activator.CreateInstance(Type.GetType(value)) as IConverter;
        }
        catch
        {
          Converter = null;
          // Keeps the raw name so the getter can write it back.
          _AssemblyQualifiedConverterTypeName = value;
        }
      }
    }


    [XmlIgnore]
    public Boolean ConvertionNeeded
    {
      get
      {
        var value = Entity.Source.Mapping.Application.Model.Find(PropertyUid) as IValue;
        if (value == null) return false;
        // A uid that does not resolve to a value gives false. Otherwise the result is true when
        // the model value's converted type differs from this column's type: for example, a value
        // converting to typeof(int) against a TypeInfo type of typeof(long) gives true.
        return !value.Convert().Equals(PropertyType);
      }
    }

    [XmlIgnore]
    public Type PropertyType
    {
      get { return (TypeInfo != null) ? TypeInfo.Type : null; }
    }

    [XmlIgnore]
    public Int32 ProviderType
    {
      get { return (TypeInfo != null) ? TypeInfo.ProviderType : Int32.MinValue; }
    }

    [XmlIgnore]
    public Type PropertyDataType
    {
      get 
      {
        var value = Entity.Source.Mapping.Application.Model.Find(PropertyUid) as IValue;
        // Unlike ConvertionNeeded, a missing model value is an error here, reported with the
        // entity and property names.
        if (value == null)
          throw new InvalidOperationException(
            String.Format(
              Properties.Resources.PropertyMappingValueNotFound, Entity.EntityName, PropertyName)
            );
        return value.Convert();
      }
    }


    [XmlIgnore]
    public DataEntityMapping Entity { get; set; }
    #endregion


    protected DataPropertyMapping (DataPropertyMapping original) : base (original) 
		{ 
			PropertyUid = original.PropertyUid;
			PropertyName = original.PropertyName;
			TypeInfo = original.TypeInfo.Clone();
			Format = original.Format;
			Expression = original.Expression;
			Ordinal = original.Ordinal;
			Schema = original.Schema;
			AutoIncrement = original.AutoIncrement;
			DefaultValue = original.DefaultValue;
			IsPrimaryKey = original.IsPrimaryKey;
			IsNullable = original.IsNullable;
			IsReadOnly = original.IsReadOnly;
			IsUnique = original.IsUnique;
		}

    public DataPropertyMapping() {}

    protected override DataPropertyMapping DoClone()
    {
      return new DataPropertyMapping(this);
    }
  }
}
