/*
 * Runs the generated ANTLR formula lexer and parser over a formula's text, starting at the
 * expression rule. One overload returns the syntax tree, or null when the parser reports an error.
 * The other returns whether parsing succeeded along with the parser's error message, and CanParse
 * discards that message.
 */
using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace Inject.Models.Modeler
{
    public class ModelerParser
    {
        public CommonTree Parse(Formula formula)
        {
			var lexer = new global::FormulaLexer(new ANTLRStringStream(formula.Text));
			var parser = new global::FormulaParser(new CommonTokenStream(lexer));

            var tree = parser.expression().Tree;

            // This is checked after expression() runs, so it reports errors found during the
            // parse itself.
            if (parser.HasError)
            {
                return null;
            }

            return tree;
        }
		public bool Parse(Formula formula, out String errorString)
		{
			// The message stays empty for a null formula or empty text, so false with an empty
			// message means there was nothing to parse.
			errorString = String.Empty;
			
			if (formula == null)
			{
				return false;
			}

			if (string.IsNullOrEmpty(formula.Text))
			{
				return false;
			}

			global::FormulaLexer lexer = new global::FormulaLexer(new ANTLRStringStream(formula.Text));
			global::FormulaParser parser = new global::FormulaParser(new CommonTokenStream(lexer));

			CommonTree ast;

			ast = parser.expression().Tree;

			if (parser.HasError)
			{
				ast.ToStringTree();

				errorString = parser.ErrorMessage;

				return false;
			}


			return true;
		}


		public bool CanParse(Formula formula)
		{
			String errString;
			return Parse(formula, out errString);
		}
    }
}
