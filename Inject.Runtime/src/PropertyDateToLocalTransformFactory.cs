/*
 * Registers the to-local conversion as a composable transform factory for properties. It offers
 * the conversion only to writable date-time properties and creates a PropertyDateToLocalTransform
 * that takes no arguments from the stored operation.
 */
#region

using System;
using System.ComponentModel.Composition;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

#endregion

namespace Inject.Runtime
{
  [Export(typeof(ITransformFactory))]
  [ExportMetadata("Name", "Property Date To Local Transformation")]
  [ExportMetadata("Id", "F7775F9F-3C03-426C-82AA-BA756F86AF28")]
  [ExportMetadata("Target", typeof(PropertyDateToLocalTransform))]
  [ExportMetadata("Type", TransformType.Property)]
  public class PropertyDateToLocalTransformFactory : TransformFactory<PropertyDateToLocalTransform, Property>
  {
    /// <summary>
    /// The empty argument list means the operation carries no settings for this transform.
    /// </summary>
    public PropertyDateToLocalTransformFactory() : base(Resources.ToLocalTransformName, "/Inject.Runtime;component/Assets/Images/transform-tolocal.png", 1, new string[0], null)
    {
    }

    public override bool Accept(Property property)
    {
      // Read-only properties are excluded because the transform writes the converted value back.
      return !property.IsReadOnly && property.IsDateTime();
    }

    public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
    {
      return new PropertyDateToLocalTransform(Name, Priority, property);
    }
  }
}
