/*
 * Turns a parsed formula syntax tree into a tree of string-valued expression objects. Visit walks
 * the tree recursively through VisitExpression. That method tests each node in turn as a
 * conditional, an arithmetic, an array or a function expression, then as a variable, and treats
 * anything else as a literal. Variable names are resolved against the formula's declared
 * variables, and each variable node is built from the iterator passed to the constructor. Node
 * shapes or operators that are not handled throw InvalidOperationException.
 */
#region

using System;
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using Framework.Application.Data;
using Framework.Converters;
using Framework.Expressions;
using Inject.Models.Grammars;
using Inject.Models.Modeler;

#endregion

namespace Inject.Runtime.Grammar
{
    internal class StringExpressionVisitor : CommonTreeVisitor
    {
        #region Properties

        /// <summary>
        /// The single iterator shared by every variable node this visitor builds.
        /// </summary>
        private readonly IItemIterator _Enumerator;

        /// <summary>
        /// Maps each formula variable's name to its declaration. IsVariable uses it to tell
        /// variables from other names, and VisitVariable reads the uid from it.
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

        #endregion

        #region Constructors

        public StringExpressionVisitor(PropertyFormula formula, IItemIterator enumerator)
        {
            _Enumerator = enumerator;
            _Variables = BuildVariables(formula);
        }

        private Dictionary<string, FormulaVariable> BuildVariables(PropertyFormula formula)
        {
            var result = new Dictionary<string, FormulaVariable>();
            foreach (var item in formula.Variables)
            {
                // Dictionary.Add throws ArgumentException if two variables share a name.
                result.Add(item.Name, item);
            }

            return result;
        }

        #endregion

        #region Methods

        public Expression<string> Visit(CommonTree ast)
        {
            return VisitExpression(ast);
        }

        private Literal<string> VisitLiteral(CommonTree ast)
        {
            var text = ast.Text;

            // Only CHAR and STRING tokens are unquoted; any other literal keeps its text
            // unchanged.
            switch (ast.Type)
            {
                case FormulaParser.CHAR:
                    {
                        // Trim strips backslashes from both ends first and then the quotes, so a
                        // token written as 'x' becomes x. Characters inside the text are kept.
                        var t = text.Trim('\\');
                        text = t.Trim('\'');
                    }
                    break;
                case FormulaParser.STRING:
                    {
                        var t = text.Trim('\\');
                        text = t.Trim('"');
                    }
                    break;
            }

            return new Literal<string>(text);
        }

        private Literal<int> VisitNumeric(CommonTree ast)
        {
            // Numbers in index positions are converted to int from the token's text.
            return new Literal<int>(TypeChangeHelper.ChangeType<int>(ast.Text));
        }

        private Expression<string> VisitConditionalExpression(CommonTree ast)
        {
            // The first child holds the condition and the branch used when it is true; the second
            // child of this node is the other branch.
            var child = (CommonTree) ast.GetChild(0);

            return new Framework.Expressions.ConditionalExpression<string>(VisitBooleanExpression((CommonTree) child.GetChild(0)),
                                                                            VisitExpression((CommonTree) child.GetChild(1)),
                                                                            VisitExpression((CommonTree) ast.GetChild(1)));
        }

        private Expression<string> VisitArithmeticExpression(CommonTree ast)
        {
            Func<string,string,string> func;
            // Only PLUS is handled, and it joins the two operands as strings, so "ab" and "cd"
            // yield "abcd". Any other operator throws.
            switch (ast.Type)
            {
                case FormulaParser.PLUS:
                    func = (l, r) => l + r;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return new BinaryExpression<string,string,string>(func, VisitExpression((CommonTree) ast.GetChild(0)), VisitExpression((CommonTree) ast.GetChild(1)));
        }

        private Expression<bool> VisitBooleanExpression(CommonTree ast)
        {
            // Only relational comparisons are accepted as conditions.
            if (IsRelationalExpression(ast))
            {
                return VisitRelationalExpression(ast);
            }

            throw new InvalidOperationException();
        }

        private Expression<bool> VisitRelationalExpression(CommonTree ast)
        {
            Func<string,string,bool> func;
            // The ordering operators use String.Compare, which compares by the current culture.
            // EQUALS and NOTEQUALS use ==, which compares characters exactly.
            switch (ast.Type)
            {
                case FormulaParser.LT:
                    func = (l, r) => String.Compare(l,r) < 0;
                    break;
                case FormulaParser.LTEQ:
                    func = (l, r) => String.Compare(l, r) <= 0;
                    break;
                case FormulaParser.GT:
                    func = (l, r) => String.Compare(l, r) > 0;
                    break;
                case FormulaParser.GTEQ:
                    func = (l, r) => String.Compare(l, r) >= 0;
                    break;
                case FormulaParser.EQUALS:
                    func = (l, r) => l == r;
                    break;
                case FormulaParser.NOTEQUALS:
                    func = (l, r) => l != r;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return new BooleanBinaryExpression<string,string>(func, VisitExpression((CommonTree) ast.GetChild(0)), VisitExpression((CommonTree) ast.GetChild(1)));
        }

        private Expression<string> VisitVariable(CommonTree ast)
        {
            // Both callers check IsVariable first, so the name is always a key of Variables here.
            return new StringIndexerValue<System.Guid>(this.Enumerator, Variables[ast.Text].VariableUid);
        }

        private Expression<string> VisitArrayExpression(CommonTree ast)
        {
            // The first child must be a variable and the second is a start index; if the third is
            // a comma token, the fourth is a length.
            var left = (CommonTree) ast.GetChild(0);

            if (IsVariable(left))
            {
                var right = (CommonTree)ast.GetChild(2);
                // For a variable holding "abcdef", start 2 and length 3 give "cde", and start 2
                // alone gives "cdef". Substring throws when the range runs past the end.
                if (right != null && right.Text == ",")
                {
                    return new TernaryExpression<string, int, int, string>((s, i, l) => s.Substring(i, l), VisitVariable(left),
                                                                           VisitNumeric((CommonTree)ast.GetChild(1)),
                                                                           VisitNumeric((CommonTree)ast.GetChild(3)));
                }

                return new BinaryExpression<string, int, string>((s, i) => s.Substring(i), VisitVariable(left), VisitNumeric((CommonTree)ast.GetChild(1)));
            }

            throw new InvalidOperationException();
        }

        private Expression<string> VisitFunction(CommonTree ast)
        {
            // The first child names the function; CreateFunction reads the call's argument from
            // the second child.
            var left = (CommonTree)ast.GetChild(0);
            if (IsFunction(left))
            {
                return CreateFunction(left.Text, ast);
            }

            throw new InvalidOperationException();
        }

        private Expression<string> CreateFunction(string functionName, CommonTree ast)
        {
            var functionCall = FunctionFactory.Instance.GetFunctionCall(functionName);

            // The call kind reported by FunctionFactory decides the generic arity: Addition builds
            // with one type argument, and Constant, Unary and Subtraction with two. Other kinds
            // throw. Only the second child is passed, so each call takes one argument.
            switch (functionCall)
            {
                case FunctionCall.Addition:
                    return FunctionFactory.Instance.Create<string>(functionName, VisitExpression((CommonTree)ast.GetChild(1)));
                case FunctionCall.Constant:
                case FunctionCall.Unary:
                case FunctionCall.Subtraction:
                    return FunctionFactory.Instance.Create<string, string>(functionName, VisitExpression((CommonTree)ast.GetChild(1)));
                default:
                    throw new InvalidOperationException();
            }
        }

        private Expression<string> VisitExpression(CommonTree ast)
        {
            // A node is treated as a variable only after the compound forms are ruled out.
            // Anything unmatched falls through to a literal, so a name that is not declared
            // becomes literal text.
            if (IsConditionalExpression(ast))
            {
                return VisitConditionalExpression(ast);
            }

            if (IsArithmeticExpression(ast))
            {
                return VisitArithmeticExpression(ast);
            }

            if (IsArrayExpression(ast))
            {
                return VisitArrayExpression(ast);
            }

            if (IsFunctionExpression(ast))
            {
                return VisitFunction(ast);
            }

            if (IsVariable(ast))
            {
                return VisitVariable(ast);
            }

            return VisitLiteral(ast);
        }

        private bool IsVariable(CommonTree ast)
        {
            // A node is a variable only when its token type is 19 and its text is a declared
            // variable name.
            return ast.Type == 19 && Variables.ContainsKey(ast.Text);
        }

        protected bool IsFunctionExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                // Only CALL nodes count as function expressions.
                case FormulaParser.CALL:
                    return true;
            }

            return false;
        }

        private bool IsFunction(CommonTree ast)
        {
            // A node of token type 19 whose text FunctionFactory knows is treated as a function
            // name.
            return ast.Type == 19 && FunctionFactory.Instance.IsFunction(ast.Text);
        }

        #endregion
    }
}
