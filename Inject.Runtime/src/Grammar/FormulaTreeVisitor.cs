/*
 * Builds an evaluable expression object from a parsed formula tree, with every value node typed by
 * the formula's result type TResult. Visit hands the root to VisitExpression, which sorts each
 * node into a category and passes it to the matching Visit method. Each of those methods picks an
 * operator function from a locator by token type and recurses into the node's children. The
 * constructor collects the formula's declared variables into a name-keyed dictionary that later
 * decides which identifiers become variable reads through the stored iterator. Boolean subtrees
 * appear only as conditions, and function calls take their operand type from the argument type
 * that FunctionFactory reports for the function name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Antlr.Runtime.Tree;
using Framework.Application.Data;
using Framework.Converters;
using Framework.Expressions;

using Inject.Models.Modeler;
using Inject.Models.Grammars;

namespace Inject.Runtime.Grammar
{
    /// <summary>
    /// Turns a parsed formula tree into an expression tree evaluated against the iterator's current
    /// item.
    /// </summary>
    class FormulaTreeVisitor : CommonTreeVisitor
    {

        /// <summary>
        /// Stored once and passed to every variable expression that VisitVariable creates; the
        /// visitor never advances or reads it itself.
        /// </summary>
        private readonly IItemIterator _Enumerator;
        /// <summary>
        /// Read by IsVariable to classify identifiers and by VisitVariable to build the read, so
        /// both see the same set of declared names.
        /// </summary>
        private readonly Dictionary<string, FormulaVariable> _Variables;

        private IItemIterator Enumerator
        {
            get { return _Enumerator; }
        } 

        private Dictionary<string, FormulaVariable> Variables
        {
            get { return _Variables; }
        }

        /// <summary>
        /// No null check is made, so formula must be non-null, because BuildVariables iterates its
        /// Variables collection at once.
        /// </summary>
        public FormulaTreeVisitor(PropertyFormula formula, IItemIterator enumerator)
        {
            _Enumerator = enumerator;
            // Add throws on a duplicate variable name, so names must be unique within a formula.
            _Variables = BuildVariables(formula);
        }

        /// <summary>
        /// An empty Variables collection yields an empty dictionary, and every identifier in the
        /// tree is then treated as a literal.
        /// </summary>
        private Dictionary<string, FormulaVariable> BuildVariables(PropertyFormula formula)
        {
            Dictionary<string, FormulaVariable> variables =
                new Dictionary<string, FormulaVariable>();

            foreach (FormulaVariable variable in formula.Variables)
            {
                variables.Add(variable.Name, variable);
            }
            return variables;
        }

        /// <summary>
        /// TResult fixes the type of every value node. For example, Visit&lt;int&gt; on the tree
        /// for a + 2 gives a BinaryExpression&lt;int,int,int&gt; using Addition, over the variable
        /// a and the literal "2" converted to int.
        /// </summary>
        public Expression<TResult> Visit<TResult>(CommonTree ast)
        {
            return VisitExpression<TResult>(ast);
        }

        private Literal<TResult> VisitLiteral<TResult>(CommonTree ast)
        {
            // Literal text is converted straight to TResult, so every literal must be convertible
            // to the formula's result type.
            return new Literal<TResult>(TypeChangeHelper.ChangeType<TResult>(ast.Text));
        }

        /// <summary>
        /// Child 0 holds the condition and its true branch; child 1 is the alternative branch.
        /// </summary>
        private Expression<TResult> VisitConditionalExpression<TResult>(CommonTree ast)
        {
            // The node at child 0 is only a container whose own token type is never checked; its
            // two children are the condition and the true branch.
            CommonTree condition =
                (CommonTree)ast.GetChild(0);

            // Both branches are built as TResult, and the condition passes the same TResult on, so
            // any comparison inside it also compares TResult values.
            return new ConditionalExpression<TResult>(
                VisitBooleanExpression<TResult>((CommonTree)condition.GetChild(0)),
                VisitExpression<TResult>((CommonTree)condition.GetChild(1)),
                VisitExpression<TResult>((CommonTree)ast.GetChild(1))
                );
        }

        private Expression<TResult> VisitArithmeticExpression<TResult>(CommonTree ast)
        {
            Func<TResult, TResult, TResult> function;

            // All six operators take TResult for both operands and for the result, so an
            // arithmetic node never changes the type flowing through the tree.
            switch (ast.Type)
            {
                case FormulaParser.MULT:
                    function = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Multiply;
                    break;
                case FormulaParser.POW:
                    function = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Power;
                    break;
                case FormulaParser.DIV:
                    // Division goes through a wrapper dealing with a zero divisor instead of the
                    // plain operator locator.
                    function = DivideByZeroWrapper<TResult, TResult, TResult>.Division;
                    break;
                case FormulaParser.MOD:
                    function = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Modulo;
                    break;
                case FormulaParser.PLUS:
                    function = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Addition;
                    break;
                case FormulaParser.MINUS:
                    function = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Subtraction;
                    break;

                default:
                    // Reached when the arithmetic category check accepts a token type that this
                    // switch does not list.
                    throw new InvalidOperationException();
            }

            // Child 0 is the left operand and child 1 the right, which matters for MINUS, DIV, MOD
            // and POW: a - b builds Subtraction(a, b), not Subtraction(b, a).
            return new BinaryExpression<TResult, TResult, TResult>(
                function,
                VisitExpression<TResult>((CommonTree)ast.GetChild(0)),
                VisitExpression<TResult>((CommonTree)ast.GetChild(1))
            );
        }

        /// <summary>
        /// Both operands of a comparison are evaluated as TResult, the formula's result type; the
        /// operands of a logical operator are conditions.
        /// </summary>
        private Expression<bool> VisitBooleanExpression<TResult>(CommonTree ast)
        {
            // Logical operators are tested before relational ones. Any other node throws, so a
            // bare variable, literal or function call cannot serve as a condition.
            if (IsLogicalExpression(ast))
            {
                return VisitLogicalExpression<TResult>(ast);
            }
            else if(IsRelationalExpression(ast))
            {
                return VisitRelationalExpression<TResult>(ast);
            }

            throw new InvalidOperationException();
        }

        private Expression<bool> VisitLogicalExpression<TResult>(CommonTree ast)
        {
            Func<bool, bool, bool> function;

            switch (ast.Type)
            {
                case FormulaParser.LAND:
                    function = LogicalBinaryOperatorLocator<bool, bool>.And;
                    break;
                case FormulaParser.LOR:
                    function = LogicalBinaryOperatorLocator<bool, bool>.Or;
                    break;

                default:
                    throw new InvalidOperationException();
            }

            // Both operands recurse into VisitBooleanExpression, so a < 1 LAND b > 2 becomes And
            // over two relational nodes. TResult is passed through unchanged for the comparisons
            // nested inside.
            return new BooleanBinaryExpression<bool, bool>(
                function,
                VisitBooleanExpression<TResult>((CommonTree)ast.GetChild(0)),
                VisitBooleanExpression<TResult>((CommonTree)ast.GetChild(1))
            );
        }

        private Expression<bool> VisitRelationalExpression<TResult>(CommonTree ast)
        {
            Func<TResult, TResult, bool> function;

            switch (ast.Type)
            {
                case FormulaParser.LT:
                    function = RelationalOperatorLocator<TResult, TResult>.LessThan;
                    break;
                case FormulaParser.LTEQ:
                    function = RelationalOperatorLocator<TResult, TResult>.LessThanOrEqual;
                    break;
                case FormulaParser.GT:
                    function = RelationalOperatorLocator<TResult, TResult>.GreaterThan;
                    break;
                case FormulaParser.GTEQ:
                    function = RelationalOperatorLocator<TResult, TResult>.GreaterThanOrEqual;
                    break;
                case FormulaParser.EQUALS:
                    function = RelationalOperatorLocator<TResult, TResult>.Equal;
                    break;
                case FormulaParser.NOTEQUALS:
                    function = RelationalOperatorLocator<TResult, TResult>.NotEqual;
                    break;

                default:
                    throw new InvalidOperationException();
            }

            // The operands are ordinary value expressions, so either side of a comparison can be
            // arithmetic, a variable, a function call or a literal.
            return new BooleanBinaryExpression<TResult, TResult>(
                function,
                VisitExpression<TResult>((CommonTree)ast.GetChild(0)),
                VisitExpression<TResult>((CommonTree)ast.GetChild(1))
            );
        }

        private Expression<TResult> VisitUnaryExpression<TResult>(CommonTree ast)
        {
            Func<TResult, TResult> function;

            switch (ast.Type)
            {
                case FormulaParser.UNARY_PLUS:
                    function = ArithmeticUnaryOperatorLocator<TResult, TResult>.Plus;
                    break;
                case FormulaParser.UNARY_MINUS:
                    function = ArithmeticUnaryOperatorLocator<TResult, TResult>.Minus;
                    break;

                default:
                    throw new InvalidOperationException();
            }

            // Only child 0 is read; a unary node is expected to have exactly one operand.
            Expression<TResult> valueExpression = VisitExpression<TResult>((CommonTree)ast.GetChild(0));
            return new UnaryExpression<TResult, TResult>(function, valueExpression);
        }

        /// <summary>
        /// Throws KeyNotFoundException if ast.Text is not a declared name, and InvalidCastException
        /// if the stored Variable does not implement IValue. The converted value and the
        /// VariableUid both come from the same dictionary entry.
        /// </summary>
        private Expression<TResult> VisitVariable<TResult>(CommonTree ast)
        {
            // Only reached after IsVariable, so the name is known to be in the dictionary.
            return IndexerValueFactory.Create<TResult>(Enumerator, ((IValue)Variables[ast.Text].Variable).Convert(), Variables[ast.Text].VariableUid);
        }

        /// <summary>
        /// Child 0 is the function name, child 1 its single argument; a name that is not a known
        /// function or an argument type that fits no branch ends in the exception below.
        /// </summary>
        private Expression<TResult> VisitFunction<TResult>(CommonTree ast)
        {
            // Only child 0 is checked here; child 1, the argument, is visited later in
            // CreateFunction with the operand type chosen below.
            CommonTree function = (CommonTree)ast.GetChild(0);

            if (IsFunction(function))
            {
                string name = function.Text;

                // The result is a flag set. For example, Number|Decimal with TResult int takes the
                // first branch with an int operand, the same flags with TResult double take the
                // second branch, and with TResult string they match no branch and throw.
                var argumentType = FunctionFactory.Instance.GetArgumentType(name);

                // Number-argument functions are taken only for integer results and
                // Decimal-argument ones only for floating results; flag checks let one function
                // accept both.
                if ((argumentType & ArgumentType.Number) == ArgumentType.Number
                    && IsInteger(typeof(TResult)))
                {
                    return CreateFunction<TResult, TResult>(name, ast);
                }
                else if ((argumentType & ArgumentType.Decimal) == ArgumentType.Decimal
                    && IsDecimal(typeof(TResult)))
                {
                    return CreateFunction<TResult, TResult>(name, ast);
                }
                else if (argumentType == ArgumentType.String)
                {
                    // String, DateTime and TimeSpan are compared with ==, so they match only when
                    // that is the function's sole flag.
                    return CreateFunction<string, TResult>(name, ast);
                }
                else if (argumentType == ArgumentType.DateTime)
                {
                    return CreateFunction<DateTime, TResult>(name, ast);
                }
                else if (argumentType == ArgumentType.TimeSpan)
                {
                    return CreateFunction<TimeSpan, TResult>(name, ast);
                }
            }

            // Also reached when child 0 is not an identifier or its text is not a name
            // FunctionFactory knows.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// The argument subtree is built as TOperand rather than TResult, so for a DateTime
        /// function a literal argument's text is converted to DateTime while the call still yields
        /// TResult.
        /// </summary>
        private Expression<TResult> CreateFunction<TOperand, TResult>(string functionName, CommonTree ast)
        {
            return FunctionFactory.Instance.Create<TOperand, TResult>(
                       functionName,
                       VisitExpression<TOperand>((CommonTree)ast.GetChild(1))
                   );
        }

        private Expression<TResult> VisitPostfixExpression<TResult>(CommonTree ast)
        {
            Func<TResult, TResult> function;

            // Postfix operators are matched by their text rather than by token type.
            switch (ast.Text)
            {
                case "++":
                    function = ArithmeticUnaryOperatorLocator<TResult, TResult>.PostIncrementAssign;
                    break;
                case "--":
                    function = ArithmeticUnaryOperatorLocator<TResult, TResult>.PostDecrementAssign;
                    break;
                    
                default:
                    throw new InvalidOperationException();
            }

            // The operand is child 0 and is built as TResult, like the operand of a prefix unary
            // node.
            return new UnaryExpression<TResult, TResult>(function, VisitExpression<TResult>((CommonTree)ast.GetChild(0)));
        }

        /// <summary>
        /// Order matters: a node type is tried against each category in turn, and anything
        /// unmatched, including an identifier that is not a declared variable, is treated as a
        /// literal.
        /// </summary>
        private Expression<TResult> VisitExpression<TResult>(CommonTree ast)
        {
            // Conditional and arithmetic checks run before the identifier checks. Variables are
            // tested before calls, and since literal is the final fallback, an unrecognized node
            // type does not throw here but fails later, if at all, in the TResult conversion.
            if (IsConditionalExpression(ast))
            {
                return VisitConditionalExpression<TResult>(ast);
            }
            else if (IsArithmeticExpression(ast))
            {
                return VisitArithmeticExpression<TResult>(ast);
            }
            else if (IsUnaryExpression(ast))
            {
                return VisitUnaryExpression<TResult>(ast);
            }
            else if (IsVariable(ast))
            {
                return VisitVariable<TResult>(ast);
            }
            else if (IsFunctionExpression(ast))
            {
                return VisitFunction<TResult>(ast);
            }
            else if (IsPostfixExpression(ast))
            {
                return VisitPostfixExpression<TResult>(ast);
            }
            else
            {
                return VisitLiteral<TResult>(ast);
            }
        }

        /// <summary>
        /// An identifier counts as a variable only if the formula declares it; otherwise it falls
        /// through to a literal.
        /// </summary>
        private bool IsVariable(CommonTree ast)
        {
            int code = ast.Type;

            // Both the token type and a declared name are required; an identifier with a declared
            // name but another token type is not treated as a variable.
            return code == FormulaParser.Identifier
                && Variables.ContainsKey(ast.Text);
        }

        protected bool IsFunctionExpression(CommonTree ast)
        {
            int code = ast.Type;

            // Only the token type is checked; whether the called name is a real function is
            // decided later by IsFunction inside VisitFunction.
            return FormulaParser.CALL == code;
        }

        private bool IsFunction(CommonTree ast)
        {
            int code = ast.Type;

            // The name must be an identifier token and be registered with the FunctionFactory
            // singleton.
            return code == FormulaParser.Identifier
                && FunctionFactory.Instance.IsFunction(ast.Text);
        }

        /// <summary>
        /// Integer means any signed or unsigned type from 8 to 64 bits.
        /// </summary>
        private bool IsInteger(Type type)
        {
            if (type == (Type)null)
            {
                return false;
            }
            else
            {
                // Type.GetTypeCode returns the underlying type's code for an enum, so an enum
                // TResult counts as an integer here; Char and Boolean do not.
                TypeCode code = Type.GetTypeCode(type);
                switch (code)
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                        return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Floating means float, double or decimal.
        /// </summary>
        private bool IsDecimal(Type type)
        {
            if (type == (Type)null)
            {
                return false;
            }
            else
            {
                // Only these three codes count, so an integer TResult never matches here and picks
                // the Number branch instead.
                TypeCode code = Type.GetTypeCode(type);
                switch (code)
                {
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        return true;
                }
            }
            return false;
        }
    }

}
