/*
 * Turns a predicate over IItem into the text of a DataTable.Select filter by walking the
 * expression tree and appending to one shared StringBuilder. Translate empties that builder and
 * starts the walk. Each overridden visitor writes its own piece and recurses into its children, so
 * the text follows the tree from left to right. Indexer reads such as item["Name"] become bare
 * column names, constants become literals, and each binary node is wrapped in parentheses. A node
 * kind without a handler here ends the walk with NotSupportedException.
 */
#region using

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

#endregion

namespace Framework.Application.Xml
{
    public class IItemExpressionToFilterTranslator : ExpressionVisitor
    {
        public IItemExpressionToFilterTranslator()
        {
            _Builder = new StringBuilder();
        }

        /// <summary>
        /// Holds the filter text built so far. Every visitor appends here and Translate empties it
        /// first, so one instance can translate several expressions in turn.
        /// </summary>
        private readonly StringBuilder _Builder;
        protected StringBuilder Builder
        {
            get { return _Builder; }
        }

        /// <summary>
        /// Returns the filter for the whole expression. For example, item =&gt; (int)item["Age"]
        /// &gt; 30 &amp;&amp; item["Name"] != null gives ((Age &gt; 30) AND (Name IS NOT NULL)).
        /// </summary>
        public string Translate(Expression expression)
        {
            if (Builder.Length > 0)
            {
                Builder.Clear();
            }

            Visit(expression);

            return Builder.ToString();
        }

        protected override Expression VisitMethodCall(MethodCallExpression m)
        {
            // Only the indexer getter is translated, and its first argument becomes the column
            // name. Any other call is returned without visiting its arguments, so it adds no text.
            if (m.Method.Name == "get_Item")
            {
                return VisitIndexer(m.Arguments[0]);
            }

            return m;
        }

        protected override Expression VisitUnary(UnaryExpression u)
        {
            switch (u.NodeType)
            {
                case ExpressionType.Not:
                    // NOT is written before its operand, so !(item["A"] == 1) becomes " NOT (A =
                    // 1)", with the operand's own parentheses.
                    Builder.Append(" NOT ");
                    Visit(u.Operand);
                    break;

                case ExpressionType.Convert:
                    // Conversions add no text, so a cast such as (int)item["Age"] in a comparison
                    // leaves just the column name.
                    Visit(u.Operand);
                    break;

                default:
                    throw new NotSupportedException(string.Format("The unary operator '{0}' is not supported", u.NodeType));
            }

            return u;
        }

        protected override Expression VisitBinary(BinaryExpression b)
        {
            // Every binary node is parenthesized, so nesting in the tree fixes precedence in the
            // text: x && (y || z) yields (X AND (Y OR Z)), where each letter is its own
            // parenthesized comparison.
            Builder.Append("(");

            Visit(b.Left);

            switch (b.NodeType)
            {
                // Both the & and && forms map to AND, just as | and || both map to OR below.
                case ExpressionType.And:
                    Builder.Append(" AND ");
                    break;

                case ExpressionType.AndAlso:
                    Builder.Append(" AND ");
                    break;

                case ExpressionType.Or:
                    Builder.Append(" OR ");
                    break;

                case ExpressionType.OrElse:
                    Builder.Append(" OR ");
                    break;

                case ExpressionType.Equal:
                    // Only a null literal on the right switches to IS, so item["Name"] == null
                    // gives (Name IS NULL). A null on the left still uses =.
                    if (IsNullConstant(b.Right))
                    {
                        Builder.Append(" IS ");
                    }
                    else
                    {
                        Builder.Append(" = ");
                    }
                    break;

                case ExpressionType.NotEqual:
                    if (IsNullConstant(b.Right))
                    {
                        Builder.Append(" IS NOT ");
                    }
                    else
                    {
                        Builder.Append(" <> ");
                    }
                    break;

                case ExpressionType.LessThan:
                    Builder.Append(" < ");
                    break;

                case ExpressionType.LessThanOrEqual:
                    Builder.Append(" <= ");
                    break;

                case ExpressionType.GreaterThan:
                    Builder.Append(" > ");
                    break;

                case ExpressionType.GreaterThanOrEqual:
                    Builder.Append(" >= ");
                    break;

                default:
                    throw new NotSupportedException(string.Format("The binary operator '{0}' is not supported", b.NodeType));
            }

            Visit(b.Right);

            Builder.Append(")");
            return b;
        }

        protected override Expression VisitConstant(ConstantExpression c)
        {
            // A queryable constant appends nothing and passes through. Every other value is
            // written as a literal chosen by its type code.
            var q = c.Value as IQueryable;

            if (q == null && c.Value == null)
            {
                // Null becomes the NULL keyword, which pairs with the IS or IS NOT that
                // VisitBinary chose.
                Builder.Append("NULL");
            }
            else if (q == null)
            {
                switch (Type.GetTypeCode(c.Value.GetType()))
                {
                    case TypeCode.Boolean:
                        // Booleans are written as the literals true or false.
                        Builder.Append(((bool)c.Value) ? "true" : "false");
                        break;

                    case TypeCode.String:
                        Builder.Append("'");
                        // Single quotes inside the string are doubled so the literal stays closed:
                        // O'Brien is written as 'O''Brien'.
                        Builder.Append(((string)c.Value).Replace("'", "''"));
                        Builder.Append("'");
                        break;

                    case TypeCode.DateTime:
                        Builder.Append("'");
                        // The date is written in its default ToString form inside single quotes.
                        Builder.Append(c.Value);
                        Builder.Append("'");
                        break;

                    case TypeCode.Object:
                        // Type code Object covers every type without its own code, Guid among
                        // them, so such constants stop the translation.
                        throw new NotSupportedException(string.Format("The constant for '{0}' is not supported", c.Value));

                    default:
                        // Numbers and the remaining primitive values are appended through their
                        // ToString form.
                        Builder.Append(c.Value);
                        break;
                }
            }

            return c;
        }

        protected override Expression VisitMember(MemberExpression m)
        {
            // Only a member read straight off the lambda parameter, such as item.Name, becomes a
            // column name. A member of any other expression, including a field of a constant,
            // throws.
            if (m.Expression != null && m.Expression.NodeType == ExpressionType.Parameter)
            {
                Builder.Append(m.Member.Name);

                return m;
            }

            throw new NotSupportedException(string.Format("The member '{0}' is not supported", m.Member.Name));
        }

        protected Expression VisitIndexer(Expression exp)
        {
            // The indexer key must be a non-null constant. It is appended unquoted as the column
            // name, so item["Age"] writes Age.
            if (exp.NodeType == ExpressionType.Constant)
            {
                var val = ((ConstantExpression)exp).Value;

                if (val == null)
                {
                    throw new NotSupportedException("The value can't be null");
                }

                Builder.Append(val);

                return exp;
            }

            throw new NotSupportedException(string.Format("The node type '{0}' is not supported", exp.NodeType));
        }

        protected bool IsNullConstant(Expression exp)
        {
            // True only for a literal null constant. VisitBinary uses it to choose IS or IS NOT
            // for comparisons against null.
            return (exp.NodeType == ExpressionType.Constant && ((ConstantExpression)exp).Value == null);
        }

        protected Expression StripQuotes(Expression e)
        {
            // Peels any number of nested Quote wrappers and returns the first node that is not a
            // quote.
            while (e.NodeType == ExpressionType.Quote)
            {
                e = ((UnaryExpression)e).Operand;
            }

            return e;
        }
    }
}
