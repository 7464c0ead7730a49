/*
 * Compiles a property's string formula once, at construction, into an expression whose target is
 * that property, and evaluates it again on each call to Evaluate.
 */
#region

using Framework.Application.Data;
using Framework.Expressions;
using Inject.Models.Modeler;
using Inject.Runtime.Grammar;

#endregion

namespace Inject.Runtime
{
    public sealed class StringExpressionEvaluator : IPropertyFormulaEvaluator
    {
		#region Properties

		private readonly StringExpression _Formula;

 		private StringExpression Formula
        {
			get { return _Formula; }
        }

		#endregion

		#region Constructors

		public StringExpressionEvaluator(Property property, PropertyFormula formula, IItemIterator enumerator)
        {
	        var parser = new RuntimeParser(formula.Text);
            var visitor = new StringExpressionVisitor(formula, enumerator);
            // The formula text is parsed, and the visitor converts the tree, resolving variables
            // against the formula and the same iterator.
            var node = visitor.Visit(parser.Tree);

            // The target is bound to property.Uid on the same iterator that the formula's
            // variables use.
            _Formula = new StringExpression(new IndexerValue<string, System.Guid>(enumerator, property.Uid), node);
        }

		#endregion

		#region Methods

		public void Evaluate()
        {
		    // Both flags are cleared before every evaluation, so each call starts from the same
		    // state.
		    this.Formula.Updated = false;
            this.Formula.Visited = false;
            this.Formula.Evaluate();
        }

		#endregion

	}
}
