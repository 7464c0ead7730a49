/*
 * Compiles a property formula's text into a typed expression and binds its result to one property
 * of the items reached through an item iterator. The constructor parses the text, turns the parse
 * tree into an Expression of TResult with a visitor, and wraps it in a Formula whose target is the
 * iterator indexed by the property's Uid. Evaluate then runs that formula.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Framework.Application.Data;
    using Framework.Expressions;
    using Inject.Models.Modeler;
    using Inject.Runtime.Grammar;

    public sealed class PropertyFormulaEvaluator<TResult> : IPropertyFormulaEvaluator
    {
        private readonly Formula<TResult> _Formula;

        private Formula<TResult> Formula
        {
            get { return _Formula; }
        }

        public PropertyFormulaEvaluator(Property property, PropertyFormula formula, IItemIterator enumerator)
        {
            RuntimeParser parser = new RuntimeParser(formula.Text);

            FormulaTreeVisitor antlrVisitor = new FormulaTreeVisitor(formula, enumerator);
            Expression<TResult> expression = antlrVisitor.Visit<TResult>(parser.Tree);

            IndexerValue<TResult, Guid> value = new IndexerValue<TResult, Guid>(enumerator, property.Uid);
            _Formula = new Formula<TResult>(value, expression);
        }

        public void Evaluate()
        {
            // The Updated and Visited flags are cleared before each run, so a run starts from the
            // same flag state instead of the one left by the previous call.
            Formula.Updated = false;
            Formula.Visited = false;
            Formula.Evaluate();
        }
    }
}
