/*
 * Creates a formula evaluator whose generic result type matches a property's data type, picked at
 * run time by reflection.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Framework.Application.Data;
    using Inject.Models.Modeler;

    public sealed class PropertyFormulaEvaluatorFactory
    {
        public static IPropertyFormulaEvaluator Create(Property property, PropertyFormula formula, IItemIterator enumerator)
        {
            Type systemType = DataTypeConverter.Convert(property);
            // For example, a property that DataTypeConverter maps to Int32 yields
            // PropertyFormulaEvaluator<Int32>.
            Type type = typeof(PropertyFormulaEvaluator<>).MakeGenericType(systemType);
            // Arguments are matched to the evaluator's three-argument constructor; an exception
            // thrown inside that constructor reaches the caller wrapped in
            // TargetInvocationException.
            return Activator.CreateInstance(type, property, formula, enumerator) as IPropertyFormulaEvaluator;
        }
    }
}
