/*
 * Classifies FormulaParser tree nodes into expression kinds and checks whether a literal node's
 * token fits a CLR type. Each predicate is a stateless test on a single node. Most compare the
 * token type, but the array and postfix tests compare the node's text. The tests are protected, so
 * only code in derived classes can call them. The literal-type check pairs with IsLiteral: it
 * answers only for the five literal tokens and returns false for anything else.
 */
using System;

using Antlr.Runtime.Tree;

using Framework.Reflection;

namespace Inject.Models.Grammars
{
    /// <summary>
    /// Holds no fields, so one instance can examine any number of trees in any order.
    /// </summary>
    public class CommonTreeVisitor
    {
        /// <summary>
        /// Only an ELSE node counts, because the whole conditional is rooted there. Its children
        /// carry the condition, the then-value and the else-value, as CreateConditionalExpression
        /// reads them.
        /// </summary>
        protected bool IsConditionalExpression(CommonTree ast)
        {
            if (ast.Type == FormulaParser.ELSE)
            {
                return true;
            }

            return false;
        }

        protected bool IsRelationalExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.EQUALS:
                case FormulaParser.NOTEQUALS:
                case FormulaParser.LT:
                case FormulaParser.LTEQ:
                case FormulaParser.GT:
                case FormulaParser.GTEQ:
                    return true;
                default:
                    return false;
            }
        }

        protected bool IsLogicalExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.LAND:
                case FormulaParser.LOR:
                    return true;
                default:
                    return false;
            }
        }

        protected bool IsArithmeticExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.MULT:
                case FormulaParser.DIV:
                case FormulaParser.MOD:
                case FormulaParser.MINUS:
                case FormulaParser.PLUS:
                // POW is counted as arithmetic alongside the other operator tokens.
                case FormulaParser.POW:
                    return true;
                default:
                    return false;
            }
        }

        protected bool IsUnaryExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                // UNARY_MINUS and UNARY_PLUS count as unary here and also as relative-index below, so a
                // node can match both tests.
                case FormulaParser.NEG:
                case FormulaParser.NOT:
                case FormulaParser.UNARY_MINUS:
                case FormulaParser.UNARY_PLUS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches on text rather than token type, so any node whose text is exactly "[" counts,
        /// whatever its type.
        /// </summary>
        protected bool IsArrayExpression(CommonTree ast)
        {
            switch (ast.Text)
            {
                case "[":
                    return true;
                default:
                    return false;
            }
        }

        protected bool IsRelativeIndexExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.UNARY_MINUS:
                case FormulaParser.UNARY_PLUS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Also a text match, using ordinal string comparison, so "." must appear exactly as
        /// written, with no surrounding whitespace. The same holds for "++" and "--".
        /// </summary>
        protected bool IsPostfixExpression(CommonTree ast)
        {
            switch (ast.Text)
            {
                case ".":
                case "++":
                case "--":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same five token types that GrammarTreeVisitor.IsConstant checks.
        /// </summary>
        protected bool IsLiteral(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.BOOLEAN:
                case FormulaParser.DATETIME:
                case FormulaParser.FLOAT:
                case FormulaParser.INTEGER:
                case FormulaParser.STRING:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// STRING, BOOLEAN and DATETIME need exactly String, Boolean or DateTime. INTEGER and FLOAT
        /// defer to the IsInteger and IsFloating extensions instead of naming one exact type.
        /// </summary>
        protected bool MatchLiteralType(Type type, CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.STRING:
                    return type == typeof(String);
                case FormulaParser.INTEGER:
                    return type.IsInteger();
                case FormulaParser.FLOAT:
                    return type.IsFloating();
                case FormulaParser.BOOLEAN:
                    return type == typeof(Boolean);
                case FormulaParser.DATETIME:
                    return type == typeof(DateTime);
                // A non-literal token such as PLUS gives false for every type.
                default:
                    return false;
            }
        }
    }
}
