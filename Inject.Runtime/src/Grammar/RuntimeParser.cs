/*
 * Wraps the ANTLR lexer and parser for a single formula string. The constructor chains a string
 * stream, lexer and token stream into a parser, and Tree parses the text as an expression on first
 * access.
 */
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace Inject.Runtime.Grammar
{
    public class RuntimeParser
    {
        private readonly FormulaParser _Parser;

        private Antlr.Runtime.Tree.CommonTree _Tree;

        private FormulaParser Parser
        {
            get { return _Parser; }
        }

        public CommonTree Tree
        {
            get
            {
                // Parsing runs at most once per instance, and later reads return the same cached
                // tree.
                if (_Tree == null)
                {
                    _Tree = Parser.expression().Tree;
                }
                return _Tree;
            }
        }

        public RuntimeParser(string expression)
        {
            ICharStream charStream = new ANTLRStringStream(expression);
            ITokenSource lexer     = new FormulaLexer(charStream);
            ITokenStream stream    = new CommonTokenStream(lexer);
            _Parser                = new FormulaParser(stream);
        }

    }
}
