/*
 * Registers the to-universal conversion as a composable transform factory for properties. It
 * offers the conversion only to writable date-time properties and creates a
 * PropertyDateToUniversalTransform that takes no arguments from the stored operation.
 */
#region

using System.ComponentModel.Composition;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Property Date To Universal Transformation")]
  [ExportMetadata("Id", "F6F957DE-6B02-4BBF-8807-D75876047688")]
  [ExportMetadata("Target", typeof(PropertyDateToUniversalTransform))]
  [ExportMetadata("Type", TransformType.Property)]
  public class PropertyDateToUniversalTransformFactory : TransformFactory<PropertyDateToUniversalTransform, Property>
  {
    /// <summary>
    /// The empty argument list means the operation carries no settings for this transform.
    /// </summary>
    public PropertyDateToUniversalTransformFactory() : base(Resources.ToUniversalTransformName, "/Inject.Runtime;component/Assets/Images/transform-touniversal.png", 1, new string[0], null)
    {
    }

    public override bool Accept(Property property)
    {
      // Read-only properties are excluded because the transform writes the converted value back.
      return !property.IsReadOnly && property.IsDateTime();
    }

    public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
    {
      return new PropertyDateToUniversalTransform(Name, Priority, property);
    }
  }
}
