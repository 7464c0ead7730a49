/*
 * Exports a factory for a random-value transform on writable properties, configured by one integer
 * Size argument. Create reads that argument and passes it to the transform.
 */
using System.ComponentModel.Composition;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "9AE2FC92-FA34-422F-9019-5D87D811029E")]
	[ExportMetadata("Name", "Property Random Value Transformation")]
	[ExportMetadata("Type", TransformType.Property)]
	[ExportMetadata("Target", typeof(PropertyRandomValueTransform))]
	public class PropertyRandomValueTransformFactory : TransformFactory<PropertyRandomValueTransform, Property>
	{
		public const string Size = "Size";

		public PropertyRandomValueTransformFactory()
			: base(Resources.RandomValueTransformName, "/Inject.Runtime;component/Assets/Images/transform-randomvalue.png", 1,
				new[] {Size})
		{
		}

		private int GetSize(ModelElementOperation<Property> transform)
        {
            // The value stored under the Size key is the only setting the transform receives
            // besides the property.
            return transform.GetArgument<int>(Size);
        }

		public override bool Accept(Property property)
		{
			// The property must be writable and must be a string, binary, integer or floating
			// binary type; passing any one of the four type checks is enough.
			return property.IsReadOnly == false && (property.IsString() || property.IsBinary() || property.IsInteger() || property.IsFloatingBinary());
		}

		public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
		{
			return new PropertyRandomValueTransform(base.Name, base.Priority, property, GetSize(transform));
		}
	}
}
