/*
 * Parses the formula's text, walks the tree with the inherited visitor and returns the visitor's
 * own token list, which the next Build call clears and refills.
 */
using System.Collections.Generic;

namespace Inject.Models.Modeler
{
    public class FormulaBuilder : FormulaVisitor
    {
        public FormulaBuilder(Formula formula)
            : base(formula)
        {
        }

        public List<string> Build()
        {
            return Build(new ModelerParser().Parse(Formula));
        }

        private List<string> Build(Antlr.Runtime.Tree.CommonTree ast)
        {
            Visit(ast);

            return Tokens;
        }
    }
}
