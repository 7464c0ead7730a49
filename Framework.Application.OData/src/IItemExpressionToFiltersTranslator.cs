/*
 * Turns a LINQ expression tree over indexed items into an OData $filter query string. Translate
 * clears the shared builder, writes the ?$filter= prefix and walks the tree. Each Visit override
 * appends its piece as the walk reaches it, so the text is built left to right in one pass.
 * Indexer keys and parameter members become property names, constants become literals, and binary
 * nodes become parenthesised operator pairs. Any node outside these forms throws
 * NotSupportedException.
 */
using System;
using System.Linq.Expressions;
using System.Text;

namespace Framework.Application.OData
{
    public class IItemExpressionToFiltersTranslator : ExpressionVisitor
    {
        /// <summary>
        /// One builder is reused across calls, so a single instance can't run two translations at
        /// the same time.
        /// </summary>
        private readonly StringBuilder _Builder;

        protected StringBuilder Builder
        {
            get { return _Builder; }
        }

        public IItemExpressionToFiltersTranslator()
        {
            _Builder = new StringBuilder();
        }

        public string Translate(Expression expression)
        {
            // Clearing here lets one instance be reused for successive translations, including
            // after an earlier call threw partway through.
            if (Builder.Length > 0)
            {
                Builder.Clear();
            }

            Builder.Append("?$filter=");
            
            // A lambda can be passed because the base visitor walks its body. For example, item =>
            // (int)item["Age"] > 5 gives ?$filter=(Age gt 5).
            Visit(expression);

            return Builder.ToString();
        }

        protected override Expression VisitMethodCall(MethodCallExpression m)
        {
            // Only the indexer getter is recognised, and only its first argument, the key, is
            // written; the indexed object is not. Any other call writes nothing and its arguments
            // are not visited.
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
                    // Not is written as a prefix word before its operand.
                    Builder.Append(" Not ");
 
                    Visit(u.Operand);
 
                    break;
                
                // Casts add nothing to the output. Only the operand is written, so
                // (int)item["Age"] reads as Age.
                case ExpressionType.Convert:
                    Visit(u.Operand);
 
                    break;
 
                default:
                    throw new System.NotSupportedException(string.Format("The unary operator '{0}' is not supported", u.NodeType));
            }
 
            return u;
        }

        protected override Expression VisitBinary(BinaryExpression b)
        {
            // Every binary node gets its own parentheses, so two comparisons joined by && come out
            // as ((A eq 1) And (B eq 2)).
            Builder.Append("(");
 
            Visit(b.Left);

            switch (b.NodeType)
            {
                // The bitwise and short-circuit forms of And, and likewise of Or, write the same
                // word.
                case ExpressionType.And:
                    Builder.Append(" And ");

                    break;

                case ExpressionType.AndAlso:
                    {
                        Builder.Append(" And ");
                    }
                    break;

                case ExpressionType.Or:
                    Builder.Append(" Or ");

                    break;

                case ExpressionType.OrElse:
                    Builder.Append(" Or ");
 
                    break;

                case ExpressionType.Equal:
                    {
                        Builder.Append(" eq ");
                    }
                    break;

                case ExpressionType.NotEqual:
                    Builder.Append(" ne ");
 
                    break;

                case ExpressionType.LessThan:
                    Builder.Append(" lt ");
 
                    break;

                case ExpressionType.LessThanOrEqual:
                    Builder.Append(" le ");
 
                    break;

                case ExpressionType.GreaterThan:
                    Builder.Append(" gt ");
 
                    break;

                case ExpressionType.GreaterThanOrEqual:
                    Builder.Append(" ge ");
 
                    break;
 
                // Arithmetic and other operators are rejected after the opening parenthesis and
                // left operand are already in the builder; the next Translate clears them.
                default:
                    throw new System.NotSupportedException(string.Format("The binary operator '{0}' is not supported", b.NodeType));
            }
 
            Visit(b.Right);
            Builder.Append(")");
 
            return b;
        }

        protected override Expression VisitConstant(ConstantExpression c)
        {
            System.Linq.IQueryable q = c.Value as System.Linq.IQueryable;
 
		    // A null constant is written as NULL. An IQueryable constant, such as a query source,
		    // writes nothing.
		    if (q == null && c.Value == null)
		    {
		        Builder.Append("NULL");
            }
            else if (q == null)
            {
                switch (System.Type.GetTypeCode(((c.Value) as System.Object).GetType()))
                {
                    case TypeCode.Boolean:
                        // Booleans are written as the literals true or false.
                        Builder.Append(((((Boolean)(c.Value))) ? "true" : "false"));
 
                        break;
 
                    case TypeCode.String:
                        Builder.Append("'");
                        // Single quotes inside the string are doubled, so it's is written as
                        // 'it''s'.
                        Builder.Append(((string)c.Value).Replace("'", "''"));
                        Builder.Append("'");
 
                        break;
 
                    case TypeCode.DateTime:
                        Builder.Append("'");
                        // DateTime values are written in quotes, using the value's default string
                        // form.
                        Builder.Append(((c.Value) as System.Object));
                        Builder.Append("'");
 
                        break;
 
                    // Guid and any other type whose TypeCode is Object are rejected.
                    case TypeCode.Object:
                        throw new System.NotSupportedException(string.Format("The constant for '{0}' is not supported", c.Value));
 
                    default:
                        // Numbers, chars and other primitive types are written in their default
                        // string form, without quotes.
                        Builder.Append(((c.Value) as System.Object));
 
                        break;
                }
            }
 
            return c;
        }

        protected override Expression VisitMember(MemberExpression m)
        {
            if (m.Expression != null)
            {
                // Only a member read directly off the lambda parameter, as in x.Name, is allowed,
                // and it writes just the member name. Static members and members of captured
                // variables throw.
                if (m.Expression.NodeType == ExpressionType.Parameter)
                {
                    Builder.Append(((m.Member) as System.Reflection.MemberInfo).Name);
     
                    return m;
                }
            }
 
            throw new System.NotSupportedException(string.Format("The member '{0}' is not supported", ((m.Member) as System.Reflection.MemberInfo).Name));
        }

        protected System.Linq.Expressions.Expression VisitIndexer(Expression exp)
        {
            // The indexer key must be a non-null constant. It is appended unquoted, so item["Age"]
            // writes Age, and a computed key throws.
            if (exp.NodeType == ExpressionType.Constant)
            {
                object val = ((ConstantExpression)exp).Value;

                if (val == null)
                {
                    throw new System.NotSupportedException("The value can't be null");
                }

                Builder.Append(val);

                return exp;
            }
 
            throw new System.NotSupportedException(string.Format("The node type '{0}' is not supported", exp.NodeType));
        }

        protected bool IsNullConstant(Expression exp)
        {
            // True only for a literal null constant; a null produced by any other node is not
            // detected.
            return (exp.NodeType == ExpressionType.Constant && ((ConstantExpression)exp).Value == null);
        }

        protected Expression StripQuotes(Expression e)
        {
            // Peels any number of nested Quote wrappers, as found around lambdas passed to
            // Queryable methods.
            while (e.NodeType == ExpressionType.Quote)
            {
                e = ((UnaryExpression)e).Operand;
            }
            return e;
        }
    }
}
