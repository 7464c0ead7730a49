/*
 * Computes a property from a formula while items are iterated. AddToGraph records which properties
 * the formula reads, so the graph holds the dependencies. Action creates an evaluator for the
 * iterator and subscribes to its Next event. Each Next then re-evaluates the formula.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Models.Modeler;
using Inject.Runtime.Properties;
using QuikGraph;

namespace Inject.Runtime
{
    public class PropertyFormulaTransform : PropertyTransform
    {
        private readonly PropertyFormula _Formula;

        private PropertyFormula Formula { get { return _Formula; } }
        /// <summary>
        /// Set by Action; Next uses it, so Action must run before the iterator advances.
        /// </summary>
        private IPropertyFormulaEvaluator Evaluator { get; set; }

        public PropertyFormulaTransform(string label, int priority, Property property, PropertyFormula formula) : base(property, label, priority)
        {
            _Formula = formula;
            // Links the formula object itself to this property, changing the instance passed in.
            _Formula.Property = property;
        }

        public override void AddToGraph(TransformGraph<Property> graph)
        {
            base.AddToGraph(graph);

            // Arguments are passed as null because CanInvoke only checks that the formula parses.
            if(CanInvoke(Target, null, null))
            {
                foreach (FormulaVariable formulaVariable in Formula.Variables)
                {
                    // Skips a variable that refers to the target itself, so no self-edge is added.
                    if (formulaVariable.Uid != Target.Uid)
                    {
                        var value = formulaVariable.Variable as Property;
                        if (!graph.ContainsVertex(value))
                        {
                            graph.AddVertex(value);
                        }
                        // Edge runs from the target to each property the formula reads.
                        graph.AddEdge(new Edge<Property>(Target, value));
                    }
                }
            }
        }

        protected override void Next(IItem item)
        {
            // The item argument is unused; the evaluator was bound to the iterator when created.
            Evaluator.Evaluate();
        }

        protected override void Action(Property property, object sender, object arg)
        {
            var dataContext = arg as IItemIterator;
            if (dataContext != null)
            {
                // Acts only when arg is an IItemIterator; the evaluator is tied to that iterator.
                Evaluator = PropertyFormulaEvaluatorFactory.Create(property, Formula, dataContext);
                dataContext.Next += Next;
            }
        }

        protected override bool CanInvoke(Property property, object sender, object arg)
        {
            // Ignores all parameters; true when the modeler parser can parse the formula.
            return new ModelerParser().CanParse(Formula);
        }
    }
}
