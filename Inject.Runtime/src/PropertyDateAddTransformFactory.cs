/*
 * Registers the date-add transform for properties and turns a stored operation's Culture, Scope
 * and Value arguments into a configured PropertyDateAddTransform. Each argument is read from the
 * operation's Arguments by its key, with a fallback when it is null. Only writable date-time
 * properties are offered the transform.
 */
#region

using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Property Date Add Transformation")]
  [ExportMetadata("Id", "04096CDE-6056-4D25-84EB-E76B46A6551E")]
  [ExportMetadata("Target", typeof(PropertyDateAddTransform))]
  [ExportMetadata("Type", TransformType.Property)]
  public class PropertyDateAddTransformFactory : TransformFactory<PropertyDateAddTransform, Property>
  {
    public const string Culture = "Culture";
    public const string Scope = "Scope";
    public const string Value = "Value";

    public PropertyDateAddTransformFactory() : base(Resources.DateAddTransformName, "/Inject.Runtime;component/Assets/Images/transform-dateadd.png", 1, new[] { Culture, Scope, Value }, null)
    {
    }

    private CultureInfo GetCulture(ModelElementOperation<Property> transform)
    {
      var culture = transform.Arguments[Culture];
      if (culture != null)
      {
        // CreateSpecificCulture maps a neutral name to a specific culture, so "fr" yields fr-FR,
        // and an unknown name throws CultureNotFoundException.
        return CultureInfo.CreateSpecificCulture(culture.ToString());
      }
      return CultureInfo.CurrentCulture;
    }

    private DateScope GetScope(ModelElementOperation<Property> transform)
    {
      var scope = transform.Arguments[Scope];
      if (scope != null)
      {
        return (DateScope)scope;
      }
      return default(DateScope);
    }

    private int GetValue(ModelElementOperation<Property> transform)
    {
      var value = transform.Arguments[Value];
      if (value != null)
      {
        // The stored object must be a boxed int; a boxed long or a string throws
        // InvalidCastException. A missing value becomes 0, which shifts dates by nothing.
        return (int)value;
      }
      return 0;
    }

    public override bool Accept(Property property)
    {
      return !property.IsReadOnly && property.IsDateTime();
    }

    public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
    {
      return new PropertyDateAddTransform(Name, Priority, property, GetCulture(transform), GetScope(transform), GetValue(transform));
    }
  }
}
