/*
 * Computes the target property from a string formula. AddToGraph registers dependency edges from
 * the target to each formula variable other than itself, but only when the formula parses. Action,
 * given an IItemIterator, builds an evaluator over that iterator and subscribes Next to the
 * iterator's Next event. Each step of the iterator then re-evaluates the formula. Next ignores its
 * item argument because the evaluator reads through the iterator.
 */
using System;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class PropertyStringExpressionTransform : PropertyTransform
    {
        private readonly PropertyFormula _Formula;

        private PropertyFormula Formula { get { return _Formula; } }

        private StringExpressionEvaluator Evaluator { get; set; }

        public PropertyStringExpressionTransform(string label, int priority, Property property, PropertyFormula formula) : base(property, label, priority)
        {
            _Formula = formula;
            // Sets the formula's Property to the target, changing the formula object passed in.
            _Formula.Property = property;
        }

        public override void AddToGraph(TransformGraph<Property> graph)
        {
            base.AddToGraph(graph);

            // CanInvoke is called with null sender and arg, since only the formula is checked.
            if (CanInvoke(Target, null, null))
            {
                foreach (FormulaVariable variable in Formula.Variables)
                {
                    // Skipping the target's own variable avoids an edge from the target to itself.
                    if (variable.Uid != Target.Uid)
                    {
                        Property p = variable.Variable as Property;

                        // The variable's vertex must exist before an edge to it is added.
                        if (!graph.ContainsVertex(p))
                        {
                            graph.AddVertex(p);
                        }

                        graph.AddEdge(new QuikGraph.Edge<Property>(Target, p));
                    }
                }
            }
        }

        protected override void Next(IItem item)
        {
            Evaluator.Evaluate();
        }

        protected override void Action(Property property, object sender, object arg)
        {
            IItemIterator iterator = arg as IItemIterator;

            if (iterator != null)
            {
                // Evaluator is replaced on each Action call, and every subscribed handler uses the
                // latest one.
                Evaluator = new StringExpressionEvaluator(property, Formula, iterator);
                iterator.Next += Next;
            }
        }

        protected override bool CanInvoke(Property property, object sender, object arg)
        {
            // Builds a new parser and re-parses the formula on every call.
            return new ModelerParser().CanParse(Formula);
        }
    }
}
