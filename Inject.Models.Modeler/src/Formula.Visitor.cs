/*
 * Walks an ANTLR formula tree and flattens it in infix order into a shared token list, placing
 * each operator between its operands. Visit clears the list and dispatches on the root: a null
 * tree yields no tokens, a literal yields its text, and any other root goes through the
 * conditional and arithmetic paths. Nested operands go through VisitExpression, which tries the
 * conditional or arithmetic forms first and then the unary, array, variable, postfix and literal
 * forms. Every step is virtual so subclasses can change what each token is. Variables are
 * recognized by name against a lookup built once in the constructor from the formula's variables.
 */
using System;
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using Inject.Models.Grammars;

namespace Inject.Models.Modeler
{
    public class FormulaVisitor : CommonTreeVisitor
    {
        private readonly Formula                                _Formula;
        /// <summary>
        /// Output buffer that every Visit method appends to; subclasses read it after Visit
        /// returns.
        /// </summary>
        private readonly List<string>                           _Tokens;
        /// <summary>
        /// Variables keyed by name, used by IsVariable and by subclasses to map a name in the tree
        /// back to its FormulaVariable.
        /// </summary>
        private readonly Dictionary<string, FormulaVariable>    _Variables;

        protected Formula                               Formula   { get { return _Formula; } }
        protected List<string>                          Tokens    { get { return _Tokens; } }
        protected Dictionary<string, FormulaVariable>   Variables { get { return _Variables; } }

        public FormulaVisitor(Formula formula)
        {
            _Formula = formula;
            _Tokens  = new List<string>();

            // Built from the variable list as it stands at construction, so variables added to the
            // formula afterwards are not seen by this visitor instance.
            _Variables = BuildVariables(formula);
        }

        private Dictionary<string, FormulaVariable> BuildVariables(Formula formula)
        {
            Dictionary<string, FormulaVariable> ret = new Dictionary<string, FormulaVariable>();

            foreach (FormulaVariable variable in formula.Variables)
            {
                // Dictionary.Add throws ArgumentException when two variables share a name, so
                // construction fails on duplicate names.
                ret.Add(variable.Name, variable);
            }

            return ret;
        }

        protected virtual void Visit(CommonTree ast)
        {
            // Clearing first means each Visit starts from an empty list, so reusing one visitor on
            // several trees does not concatenate their tokens.
            Tokens.Clear();

            // ModelerParser.Parse returns null when the parser reports an error, so such a formula
            // produces an empty token list.
            if (IsEmpty(ast))
            {
                return;
            }

            if (IsLiteral(ast))
            {
                VisitLiteral(ast);
                return;
            }

            VisitFormula(ast);
        }

        protected virtual void VisitLiteral(CommonTree ast)
        {
            Tokens.Add(ast.Text);
        }

        /// <summary>
        /// Handles a non-literal root; unlike VisitExpression, it tests only the conditional and
        /// arithmetic forms, as two separate checks.
        /// </summary>
        protected virtual void VisitFormula(CommonTree ast)
        {
            if (IsConditionalExpression(ast))
            {
                VisitConditionalExpression(ast);
            }

            if (IsArithmeticExpression(ast))
            {
                VisitArithmeticExpression(ast);
            }
        }

        protected virtual void VisitConditionalExpression(CommonTree ast)
        {
            // Expected shape: child 0 holds the condition at its child 0 and the first branch at
            // its child 1, and child 1 of the root is the second branch. Tokens come out as
            // condition, first branch, second branch, with no operator tokens between them.
            CommonTree tree = (CommonTree) ast.GetChild(0);

            VisitBooleanExpression((CommonTree) tree.GetChild(0));
            VisitExpression((CommonTree) tree.GetChild(1));
            VisitExpression((CommonTree) ast.GetChild(1));
        }

        protected virtual void VisitArithmeticExpression(CommonTree ast)
        {
            // Only the six binary arithmetic types pass; any other node type returns without
            // adding tokens. For a PLUS node over a and a MULT node over b and c, the output is a,
            // the PLUS text, b, the MULT text, c.
            switch (ast.Type)
            {
                case FormulaParser.DIV:
                case FormulaParser.MINUS:
                case FormulaParser.MOD:
                case FormulaParser.MULT:
                case FormulaParser.PLUS:
                case FormulaParser.POW:
                    break;
                default:
                    return;
            }

            VisitExpression((CommonTree) ast.GetChild(0));
            Tokens.Add(ast.Text);
            VisitExpression((CommonTree) ast.GetChild(1));
        }

        protected virtual void VisitBooleanExpression(CommonTree ast)
        {
            // Logical nodes are tested before relational ones; a node of neither kind adds
            // nothing.
            if (IsLogicalExpression(ast))
            {
                VisitLogicalExpression(ast);
                return;
            }

            if (IsRelationalExpression(ast))
            {
                VisitRelationalExpression(ast);
            }
        }

        protected virtual void VisitLogicalExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                // Logical operators (&& and ||)
                case FormulaParser.LAND:
                case FormulaParser.LOR:
                    VisitLogicalOperand((CommonTree) ast.GetChild(0));
                    Tokens.Add(ast.Text);
                    VisitLogicalOperand((CommonTree) ast.GetChild(1));
                    break;
            }
        }

        /// <summary>
        /// An operand of &amp;&amp; or || may itself be a comparison or another logical node, or a
        /// plain expression. This routes each side to the matching walker, so in x &gt; 1
        /// &amp;&amp; y both the comparison and y are expanded.
        /// </summary>
        private void VisitLogicalOperand(CommonTree ast)
        {
            if (IsLogicalExpression(ast) || IsRelationalExpression(ast))
            {
                VisitBooleanExpression(ast);
            }
            else
            {
                VisitExpression(ast);
            }
        }

        protected virtual void VisitRelationalExpression(CommonTree ast)
        {
            switch (ast.Type)
            {
                // Relational operators
                case FormulaParser.EQUALS:
                case FormulaParser.GT:
                case FormulaParser.GTEQ:
                case FormulaParser.LT:
                case FormulaParser.LTEQ:
                case FormulaParser.NOTEQUALS:
                    // Emits left operand, comparison text, right operand; node types outside the
                    // six comparisons add nothing.
                    VisitExpression((CommonTree) ast.GetChild(0));
                    Tokens.Add(ast.Text);
                    VisitExpression((CommonTree) ast.GetChild(1));
                    break;
            }
        }

        protected virtual void VisitUnaryExpression(CommonTree ast)
        {
            // Prefix form: the operator text goes before its single operand.
            Tokens.Add(ast.Text);
            VisitExpression((CommonTree) ast.GetChild(0));
        }

        protected virtual void VisitArrayExpression(CommonTree ast)
        {
            // Only an indexing node whose first child is a known variable produces tokens; an
            // index on any other node adds nothing.
            if (ast.Text == "[")
            {
                CommonTree var = (CommonTree) ast.GetChild(0);

                if (IsVariable(var))
                {
                    VisitVariable(ast, var);
                }
            }
        }

        /// <summary>
        /// Emits name, opening bracket, index, closing bracket; FormulaWriter overrides this to
        /// emit the qualified name instead of the raw text.
        /// </summary>
        protected virtual void VisitVariable(CommonTree ast, CommonTree var)
        {
            Tokens.Add(var.Text);
            Tokens.Add("[");

            VisitIndexer(ast);

            Tokens.Add("]");
        }

        protected virtual void VisitIndexer(CommonTree ast)
        {
            // Child 1 of the indexing node is the index. A relative index wraps its value in a
            // unary node, so the value is that node's child 0.
            CommonTree   index = (CommonTree) ast.GetChild(1);
            CommonTree  expression;

            if (IsRelativeIndexExpression(index))
            {
                expression = (CommonTree) index.GetChild(0);
            }
            else
            {
                expression = index;
            }

            // The sign is joined to the value as one token, so a UNARY_MINUS index over 1 gives
            // the single token -1. Only the text of one node is emitted; the index is not walked
            // further.
            switch (index.Type)
            {
                case FormulaParser.UNARY_PLUS:  Tokens.Add("+" + expression.Text);  break;
                case FormulaParser.UNARY_MINUS:  Tokens.Add("-" + expression.Text);  break;
                default:  Tokens.Add(expression.Text);        break;
            }
        }

        protected virtual void VisitVariable(CommonTree ast)
        {
            Tokens.Add(ast.Text);
        }

        protected virtual void VisitPostfixExpression(CommonTree ast)
        {
            Tokens.Add(ast.Text);
        }

        protected virtual void VisitExpression(CommonTree ast)
        {
            // This branch does not return, so the checks below still run. From here on, the first
            // matching form returns, in the order unary, array, variable, postfix, literal.
            if (IsConditionalExpression(ast))
            {
                VisitConditionalExpression(ast);
            }
            else
            {
                if (IsArithmeticExpression(ast))
                {
                    VisitArithmeticExpression(ast);
                }
            }

            if (IsUnaryExpression(ast))
            {
                VisitUnaryExpression(ast);
                return;
            }


            if (IsArrayExpression(ast))
            {
                VisitArrayExpression(ast);
                return;
            }

            // Only names of the formula's own variables match here; an unknown identifier falls
            // through to the postfix and literal checks.
            if (IsVariable(ast))
            {
                VisitVariable(ast);
                return;
            }

            if (IsPostfixExpression(ast))
            {
                VisitPostfixExpression(ast);
                return;
            }

            if (IsLiteral(ast))
            {
                VisitLiteral(ast);
            }
        }

        private bool IsVariable(CommonTree ast)
        {
            int type = ast.Type;

            // Both the node type and a name present in the lookup are required. The dictionary
            // uses the default string comparer, so the name match is case-sensitive.
            return type == 19 && Variables.ContainsKey(ast.Text);
        }

        private bool IsEmpty(CommonTree ast)
        {
            return ast == null;
        }
    }
}
