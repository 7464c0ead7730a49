/*
 * Exports a factory for a string expression transform on writable string properties, configured by
 * one PropertyFormula stored under the Formula key.
 */
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System.ComponentModel.Composition;
using DataType = Inject.Models.DataType;

namespace Inject.Runtime
{
	[Export(typeof(ITransformFactory))]
	[ExportMetadata("Id", "B082C47A-AD15-4040-ABCC-13E20F87A3B3")]
	[ExportMetadata("Name", "Property String Expression Transformation")]
	[ExportMetadata("Type", TransformType.Property)]
	[ExportMetadata("Target", typeof (PropertyStringExpressionTransform))]
	public class PropertyStringExpressionTransformFactory : TransformFactory<PropertyStringExpressionTransform, Property>
	{
		public const string Formula = "Formula";

		public PropertyStringExpressionTransformFactory()
			: base(Resources.StringExpressionTransformName, "/Inject.Runtime;component/Assets/Images/transform-string_expression.png", 1, new[] { Formula})
		{
		}

		private PropertyFormula GetFormula(ModelElementOperation<Property> transform, Property property)
        {
            // The property parameter is not used; the formula comes from the operation's arguments
            // alone.
            return transform.GetArgument<PropertyFormula>(Formula);
        }

		public override bool Accept(Property property)
		{
			// Non-string and read-only properties are rejected.
			return property.IsReadOnly == false && property.IsString();
		}

		public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
		{
			// Each call builds a new transform from the factory's name and priority, the property
			// and the formula.
			return new PropertyStringExpressionTransform(base.Name, base.Priority, property, this.GetFormula(transform, property));
		}
	}
}
