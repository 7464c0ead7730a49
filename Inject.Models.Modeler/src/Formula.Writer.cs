/*
 * Renders a formula as display text: it parses the formula, walks the tree with the base visitor
 * and joins the tokens with single spaces, writing each variable as its qualified name instead of
 * its raw name.
 */
using System;
using Antlr.Runtime.Tree;

namespace Inject.Models.Modeler
{
    public class FormulaWriter : FormulaVisitor
    {
        public FormulaWriter(Formula formula)
            : base(formula)
        {
        }

        public String Write()
        {
            return Write(new ModelerParser().Parse(Formula));
        }

        private String Write(CommonTree ast)
        {
            Visit(ast);

            return String.Join(" ", Tokens);
        }

        protected override void VisitVariable(CommonTree ast, CommonTree var)
        {
            // The indexer throws when the name is absent, but VisitArrayExpression calls here only
            // after IsVariable has found the name in Variables.
            FormulaVariable variable = Variables[var.Text];

            Tokens.Add(variable.ToString());
            Tokens.Add("[");

            VisitIndexer(ast);

            Tokens.Add("]");
        }

        protected override void VisitVariable(CommonTree ast)
        {
            FormulaVariable variable = Variables[ast.Text];

            Tokens.Add(variable.ToString());
        }
    }
}
