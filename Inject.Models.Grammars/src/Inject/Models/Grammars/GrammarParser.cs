/*
 * Turns formula text into a value for one variable. The string is lexed by FormulaLexer and parsed
 * by FormulaParser's expression rule into a CommonTree. A GrammarTreeVisitor bound to the variable
 * then turns that tree into a constant or a formula.
 */
using System;

using Antlr.Runtime;
using Antlr.Runtime.Tree;

using Framework.Expressions;

namespace Inject.Models.Grammars
{
    public class GrammarParser
    {
        public IValuable Parse<TResult>(IVariable<TResult> variable, String expression)
        {
            ICharStream charStream = new ANTLRStringStream(expression);
            ITokenSource lexer = new FormulaLexer(charStream);
            ITokenStream tokenStream = new CommonTokenStream(lexer);
            FormulaParser parser = new FormulaParser(tokenStream);
            AstParserRuleReturnScope<CommonTree, IToken> result = parser.expression();
            CommonTree tree = result.Tree;
            // If the expression rule yields no tree, the method throws ArgumentNullException named
            // "tree" and never reaches the visitor.
            if (tree == null)
            {
                throw new ArgumentNullException("tree");
            }

            GrammarTreeVisitor<TResult> visitor = new GrammarTreeVisitor<TResult>(variable);
            return visitor.Visit(tree);
        }
    }
}
