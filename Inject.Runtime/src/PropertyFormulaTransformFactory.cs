/*
 * Exported manual factory for formula transforms on writable numeric properties. It reads the
 * formula object from the transform's Formula argument and passes it, with the factory's name and
 * priority, to a new PropertyFormulaTransform.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;
using System;
using System.ComponentModel.Composition;
using Inject.Models.Modeler;
using Inject.Runtime.Properties;
using Framework.Collections;

namespace Inject.Runtime
{
    [Export(typeof(ITransformFactory))]
    [ExportMetadata("Type", TransformType.Manual)]
    [ExportMetadata("Target", typeof(PropertyFormulaTransform))]
    [ExportMetadata("Id", "D4068D06-36F9-4B5A-AA20-9F7E67F313DE")]
    [ExportMetadata("Name", "Property Formula Transformation")]
    public class PropertyFormulaTransformFactory : TransformFactory<PropertyFormulaTransform, Property>
    {
        public const string Formula = "Formula";

        public PropertyFormulaTransformFactory() : base(Resources.FormulaTransformName, "/Inject.Runtime;component/Assets/Images/transform-formula.png", 1, new string[] { Formula }, null)
        {

        }

        private PropertyFormula GetFormula(ModelElementOperation<Property> transform, Property property)
        {
            // Reads the argument typed as PropertyFormula; the property parameter takes no part.
            PropertyFormula formula = transform.GetArgument<PropertyFormula>(Formula);
            return formula;
        }

        public override bool Accept(Property property)
        {
            // Read-only or non-numeric properties are rejected.
            return !property.IsReadOnly && property.IsNumeric();
        }

        public override Transform<Property> Create(ModelElementOperation<Property> transform, Property property)
        {
            // The formula object is passed along, and the transform's constructor then assigns the
            // property to it.
            return new PropertyFormulaTransform(Name, Priority, property, GetFormula(transform, property));
        }
    }
}
