/*
 * Registers the value-replacement transform for every writable property and splits the stored
 * Values argument into two parts. Entries with non-null keys become the lookup map, and the first
 * entry with a null key supplies the replacement for null values.
 */
#region

using System.Collections.Generic;
using System.ComponentModel.Composition;
using Framework.Collections;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System.Linq;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Property Value Replacement Transformation")]
  [ExportMetadata("Id", "1429A0D9-A0AA-4D19-AECE-24A64D22E56A")]
  [ExportMetadata("Target", typeof(PropertyValueSwitchTransform))]
  [ExportMetadata("Type", TransformType.Property)]
  public class PropertyValueSwitchTransformFactory : TransformFactory<PropertyValueSwitchTransform, Property>
  {
    public const string Values = "Values";

    public PropertyValueSwitchTransformFactory() : base(Resources.ValueSwitchTransformName, "/Inject.Runtime;component/Assets/Images/transform-valueswitch.png", 3, new[] { Values }, null)
    {
    }

    private ICollection<KeyValue<object, object>> GetValues(ModelElementOperation<Property> transform)
    {
      var values = transform.Arguments[Values] as ICollection<KeyValue<object, object>>;
      if (values == null)
      {
        return null;
      }
      // Null keys are removed here because the transform builds a dictionary from these entries,
      // and a dictionary rejects null keys; ToList takes a copy.
      return values.Where(v => v.Key != null).ToList();
    }

    private object GetNullValue(ModelElementOperation<Property> transform)
    {
      var values = transform.Arguments[Values] as ICollection<KeyValue<object, object>>;
      if (values == null)
      {
        return null;
      }
      // Only the first null-keyed entry counts, and any later ones are ignored.
      var nullValue = values.FirstOrDefault(v => v.Key == null);
      if (nullValue == null)
      {
        return null;
      }
      // A null-keyed entry whose value is null gives no null replacement.
      return nullValue.Value;
    }

    public override bool Accept(Property property)
    {
      return !property.IsReadOnly;
    }

    public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
    {
      return new PropertyValueSwitchTransform(Name, Priority, property, GetNullValue(transform), GetValues(transform));
    }
  }
}
