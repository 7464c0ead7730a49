/*
 * Exports a factory for a transform that takes no arguments and applies to writable Guid
 * properties. Create passes only the factory's name, its priority and the property.
 */
using System.ComponentModel.Composition;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "623515D0-29BC-4BEC-95C3-556C14E0377F")]
	[ExportMetadata("Name", "Property New Guid Transformation")]
	[ExportMetadata("Type", TransformType.Property)]
	[ExportMetadata("Target", typeof(PropertyNewGuidTransform))]
	public class PropertyNewGuidTransformFactory : TransformFactory<PropertyNewGuidTransform, Property>
	{
		public PropertyNewGuidTransformFactory()
			: base(Resources.NewGuidTransformName, "/Inject.Runtime;component/Assets/Images/transform-randomvalue.png", 1, new string[0])
		{
		}

		public override bool Accept(Property property)
		{
			// Read-only properties, and properties of any data type other than DataType.Guid, are
			// rejected, so the transform is never offered for them.
			return property.IsReadOnly == false && property.DataType == DataType.Guid;
		}

		public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
		{
			return new PropertyNewGuidTransform(base.Name, base.Priority, property);
		}
	}
}
