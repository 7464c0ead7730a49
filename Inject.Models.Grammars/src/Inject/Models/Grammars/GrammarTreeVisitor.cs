/*
 * Turns a parsed formula tree into a Constant or a Formula for one target variable. Visit makes a
 * Constant only when the root literal's token kind is exactly TResult; everything else goes to
 * CreateFormula. The builders recurse through the tree: ELSE nodes split into a Boolean condition
 * and two TResult branches, arithmetic nodes pair an operator with both children, and the Boolean
 * builders handle AND/OR and comparisons. Leaves become literals whose text is converted. The only
 * state is the variable, which is fixed at construction.
 */
using System;

using Antlr.Runtime.Tree;

using Framework.Converters;
using Framework.Expressions;
using Framework.Reflection;

namespace Inject.Models.Grammars
{
    /// <summary>
    /// Builds an expression tree for one target variable of type TResult. Every operand, including
    /// those under comparisons, is built as TResult, so a formula works over a single value type;
    /// the operands of logical operators are Boolean.
    /// </summary>
    public class GrammarTreeVisitor<TResult>
    {
        /// <summary>
        /// Set once by the constructor. Visit passes it to the Constant or Formula it builds.
        /// </summary>
        private readonly IVariable<TResult> _Variable;

        private IVariable<TResult> Variable
        {
            get { return _Variable; }
        }

        public GrammarTreeVisitor(IVariable<TResult> variable)
        {
            _Variable = variable;
        }

        /// <summary>
        /// Builds a literal in the token's own type, regardless of TResult: INTEGER becomes Int32
        /// and FLOAT becomes Double. For example, "2.5" gives a Literal&lt;Double&gt;. The result
        /// is typed as object, and a non-literal node gives null. A null node throws with the name
        /// "tree".
        /// </summary>
        public static object Create(CommonTree ast)
        {
            if (ast == null)
            {
                throw new ArgumentNullException("tree");
            }

            switch (ast.Type)
            {
                case FormulaParser.STRING:
                    return Literal<String>.Create(ast.Text);
                case FormulaParser.INTEGER:
                    return Literal<Int32>.Create(ast.Text);
                case FormulaParser.BOOLEAN:
                    return Literal<Boolean>.Create(ast.Text);
                case FormulaParser.DATETIME:
                    return Literal<DateTime>.Create(ast.Text);
                case FormulaParser.FLOAT:
                    return Literal<Double>.Create(ast.Text);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The same five token types as CommonTreeVisitor.IsLiteral.
        /// </summary>
        private bool IsConstant(CommonTree ast)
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
        /// Requires the exact CLR type for each token. For example, with TResult Double, an INTEGER
        /// "5" gives false. Visit then takes the formula path, and CreateFormula converts "5"
        /// through Literal&lt;Double&gt;.Create.
        /// </summary>
        private bool MatchConstantType(Type type, CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.STRING:
                    return type == typeof(String);
                case FormulaParser.INTEGER:
                    return type == typeof(Int32);
                case FormulaParser.BOOLEAN:
                    return type == typeof(Boolean);
                case FormulaParser.DATETIME:
                    return type == typeof(DateTime);
                case FormulaParser.FLOAT:
                    return type == typeof(Double);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converts the token text to TResult with TypeChangeHelper. Visit calls this only after
        /// MatchConstantType has confirmed the token kind equals TResult.
        /// </summary>
        public Constant<TResult> CreateConstant(IVariable<TResult> variable, CommonTree ast)
        {
            return new Constant<TResult>(variable, TypeChangeHelper.ChangeType<TResult>(ast.Text));
        }

        /// <summary>
        /// Conditional and arithmetic roots produce their expression, and a literal of another type
        /// its text converted to TResult. Any other root, such as a comparison, leaves the
        /// expression null when the formula is built.
        /// </summary>
        public Formula<TResult> CreateFormula(IVariable<TResult> variable, CommonTree ast)
        {
            Expression<TResult> expression = null;
            if (IsConstant(ast))
            {
                expression = Literal<TResult>.Create(ast.Text);
            }
            // These are independent ifs, not else-ifs, but they test different token types, so at
            // most one of them assigns the expression.
            if (IsConditionalExpression(ast))
            {
                expression = CreateConditionalExpression(ast);
            }
            if (IsArithmeticExpression(ast))
            {
                expression = CreateArithmeticExpression(ast);
            }

            return new Formula<TResult>(variable, expression);
        }

        /// <summary>
        /// Any node that is neither ELSE nor arithmetic is treated as a leaf, and its text is
        /// converted to TResult. For example, with TResult Int32, INTEGER "3" becomes a Literal
        /// holding 3.
        /// </summary>
        public IValue<TResult> CreateExpression(CommonTree ast)
        {
            if (IsConditionalExpression(ast))
            {
                return CreateConditionalExpression(ast);
            }
            if (IsArithmeticExpression(ast))
            {
                return CreateArithmeticExpression(ast);
            }
            return new Literal<TResult>(TypeChangeHelper.ChangeType<TResult>(ast.Text));
        }

        /// <summary>
        /// Child 0 of the ELSE node is a pair: its first child is the condition and its second is
        /// the then-value. Child 1 of the ELSE node is the else-value. Both branches go through
        /// CreateExpression, so they can nest further conditionals or arithmetic.
        /// </summary>
        public Expression<TResult> CreateConditionalExpression(CommonTree ast)
        {
            CommonTree conditions = (CommonTree)ast.GetChild(0);
            return new ConditionalExpression<TResult>(
                (IValue<Boolean>)CreateBooleanExpression((CommonTree)conditions.GetChild(0)),
                CreateExpression((CommonTree)conditions.GetChild(1)),
                CreateExpression((CommonTree)ast.GetChild(1)));
        }

        /// <summary>
        /// Only the five operators listed get an operator from the locator; any other token returns
        /// null.
        /// </summary>
        public Expression<TResult> CreateArithmeticExpression(CommonTree ast)
        {
            Func<TResult, TResult, TResult> @operator;
            switch (ast.Type)
            {
                case FormulaParser.MULT:
                    @operator = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Multiply;
                    break;
                case FormulaParser.DIV:
                    @operator = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Division;
                    break;
                case FormulaParser.MOD:
                    @operator = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Modulo;
                    break;
                case FormulaParser.PLUS:
                    @operator = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Addition;
                    break;
                case FormulaParser.MINUS:
                    @operator = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Subtraction;
                    break;
                default:
                    return null;
            }

            // Both children go through CreateExpression, so nesting recurses. For example, a PLUS
            // node whose first child is MULT(2,3) and whose second child is 4 becomes
            // Addition(Multiply(2,3), 4).
            return new BinaryExpression<TResult, TResult, TResult>(
                @operator,
                CreateExpression((CommonTree)ast.GetChild(0)),
                CreateExpression((CommonTree)ast.GetChild(1)));
        }

        /// <summary>
        /// Returns null for any node that is neither logical nor relational.
        /// CreateLogicalExpression covers that case with a literal fallback, but
        /// CreateConditionalExpression passes the null on as its condition.
        /// </summary>
        public Expression<Boolean> CreateBooleanExpression(CommonTree ast)
        {
            if (IsLogicalExpression(ast))
            {
                return CreateLogicalExpression(ast);
            }
            if (IsRelationalExpression(ast))
            {
                return CreateRelationalExpression(ast);
            }

            return null;
        }

        public Expression<Boolean> CreateRelationalExpression(CommonTree ast)
        {
            // The operands are compared as TResult. A Double formula compares Doubles, and a
            // String formula compares Strings.
            Func<TResult, TResult, Boolean> @operator;
            switch (ast.Type)
            {
                case FormulaParser.LT:
                    @operator = RelationalOperatorLocator<TResult, TResult>.LessThan;
                    break;
                case FormulaParser.LTEQ:
                    @operator = RelationalOperatorLocator<TResult, TResult>.LessThanOrEqual;
                    break;
                case FormulaParser.GT:
                    @operator = RelationalOperatorLocator<TResult, TResult>.GreaterThan;
                    break;
                case FormulaParser.GTEQ:
                    @operator = RelationalOperatorLocator<TResult, TResult>.GreaterThanOrEqual;
                    break;
                case FormulaParser.EQUALS:
                    @operator = RelationalOperatorLocator<TResult, TResult>.Equal;
                    break;
                case FormulaParser.NOTEQUALS:
                    @operator = RelationalOperatorLocator<TResult, TResult>.NotEqual;
                    break;
                default:
                    return null;
            }
            // Both sides are built by CreateExpression, so a comparison can have arithmetic or
            // literal operands, but not Boolean ones.
            return new BooleanBinaryExpression<TResult, TResult>(
                @operator,
                CreateExpression((CommonTree)ast.GetChild(0)),
                CreateExpression((CommonTree)ast.GetChild(1)));
        }

        /// <summary>
        /// Operands are built as Boolean: a comparison or a nested AND or OR as its expression, any
        /// other operand as a literal converted from its text.
        /// </summary>
        public Expression<Boolean> CreateLogicalExpression(CommonTree ast)
        {
            Func<Boolean, Boolean, Boolean> @operator;
            switch (ast.Type)
            {
                case FormulaParser.LAND:
                    @operator = LogicalBinaryOperatorLocator<Boolean, Boolean>.And;
                    break;
                case FormulaParser.LOR:
                    @operator = LogicalBinaryOperatorLocator<Boolean, Boolean>.Or;
                    break;
                default:
                    return null;
            }
            // The ?? fallback catches operands that are neither logical nor relational. For
            // example, a child whose text is "true" becomes Literal<Boolean>.Create("true").
            return new BooleanBinaryExpression<Boolean, Boolean>(
                @operator,
                CreateBooleanExpression((CommonTree)ast.GetChild(0)) ?? Literal<Boolean>.Create(ast.GetChild(0).Text),
                CreateBooleanExpression((CommonTree)ast.GetChild(1)) ?? Literal<Boolean>.Create(ast.GetChild(1).Text));
        }

        #region Match Type

        /// <summary>
        /// These private checks hide the same-named ones in CommonTreeVisitor. The unary test here
        /// lacks UNARY_MINUS and UNARY_PLUS.
        /// </summary>
        private bool IsConditionalExpression(CommonTree ast)
        {
            if (ast.Type == FormulaParser.ELSE)
            {
                return true;
            }

            return false;
        }

        private bool IsRelationalExpression(CommonTree ast)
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

        private bool IsLogicalExpression(CommonTree ast)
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

        private bool IsArithmeticExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.MULT:
                case FormulaParser.DIV:
                case FormulaParser.MOD:
                case FormulaParser.MINUS:
                case FormulaParser.PLUS:
                case FormulaParser.POW:
                    return true;
                default:
                    return false;
            }
        }

        private bool IsUnaryExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                case FormulaParser.NEG:
                case FormulaParser.NOT:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Entry point used by GrammarParser. For example, with TResult String and a STRING root,
        /// the result is a Constant. With TResult Double and a PLUS root, the result is a Formula
        /// wrapping a BinaryExpression.
        /// </summary>
        public IValuable Visit(CommonTree ast)
        {
            if (MatchConstantType(typeof(TResult), ast))
            {
                return CreateConstant(Variable, ast);
            }
            return CreateFormula(Variable, ast);
        }
    }
}
