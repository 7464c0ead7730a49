using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

using Framework.Integration.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Base of the providers' query builders: the data language statements over an entity, with
    /// predicates over IItem written as WHERE clauses whose values are command parameters.
    /// </summary>
    public class DbQueryBuilder : DbCreateQueryBuilder, IDbQueryBuilder
    {
        private readonly DbDataParameterConverter _Converter;
        private readonly string _ParameterToken;

        public new INameFormatter Names
        {
            get { return base.Names; }
        }

        public DbDataParameterConverter Converter
        {
            get { return _Converter; }
        }

        public string ParameterToken
        {
            get { return _ParameterToken; }
        }

        public DbQueryBuilder(INameFormatter names, DbDataParameterConverter converter, string parameterToken)
            : base(names)
        {
            _Converter = converter;
            _ParameterToken = parameterToken;
        }

        /// <summary>
        /// Appended to an insert into an entity with an identity column, to read the new key.
        /// </summary>
        protected virtual string IdentityText(IDataEntity entity)
        {
            return string.Empty;
        }

        public string BuildSelectStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where)
        {
            return string.Format("SELECT {0} FROM {1}{2}",
                string.Join(", ", entity.GetProperties().Select(p => Names.Format(p))), Names.Format(entity), Where(command, entity, where));
        }

        public string BuildCountStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where)
        {
            return string.Format("SELECT COUNT(*) FROM {0}{1}", Names.Format(entity), Where(command, entity, where));
        }

        public string BuildDeleteStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where)
        {
            return string.Format("DELETE FROM {0}{1}", Names.Format(entity), Where(command, entity, where));
        }

        /// <summary>
        /// Identity columns are left to the database.
        /// </summary>
        public string BuildInsertStatement(DbCommandAdapter command, IDataEntity entity)
        {
            var properties = entity.GetProperties().Where(p => !p.IsIdentity).ToList();
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2}){3}", Names.Format(entity),
                string.Join(", ", properties.Select(p => Names.Format(p))),
                string.Join(", ", properties.Select(p => command.AddParameter(p, ParameterToken).ParameterName)),
                entity.GetProperties().Any(p => p.IsIdentity) ? IdentityText(entity) : string.Empty);
        }

        public string BuildUpdateStatement(DbCommandAdapter command, IDataEntity entity)
        {
            var properties = entity.GetProperties();
            string values = string.Join(", ", properties.Where(p => !p.IsPrimaryKey && !p.IsIdentity)
                .Select(p => Names.Format(p) + " = " + command.AddParameter(p, ParameterToken).ParameterName));
            return string.Format("UPDATE {0} SET {1}{2}", Names.Format(entity), values, KeyWhere(command, properties));
        }

        public string BuildDeleteStatement(DbCommandAdapter command, IDataEntity entity)
        {
            return string.Format("DELETE FROM {0}{1}", Names.Format(entity), KeyWhere(command, entity.GetProperties()));
        }

        private string KeyWhere(DbCommandAdapter command, IList<IDataProperty> properties)
        {
            return " WHERE " + string.Join(" AND ", properties.Where(p => p.IsPrimaryKey)
                .Select(p => Names.Format(p) + " = " + command.AddParameter(p, ParameterToken).ParameterName));
        }

        private string Where(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where)
        {
            if (where == null)
                return string.Empty;
            var text = new WhereTranslator(this, command, entity, where.Parameters[0]).Translate(where.Body);
            return text == null ? string.Empty : " WHERE " + text;
        }

        /// <summary>
        /// Writes comparisons (also a.Equals(b)), AND, OR and NOT over item[uid] or item["name"];
        /// any part that does not read the item is computed and sent as a parameter.
        /// </summary>
        private sealed class WhereTranslator
        {
            private readonly DbQueryBuilder _Builder;
            private readonly IDbCommand _Command;
            private readonly IDataEntity _Entity;
            private readonly ParameterExpression _Item;

            public WhereTranslator(DbQueryBuilder builder, IDbCommand command, IDataEntity entity, ParameterExpression item)
            {
                _Builder = builder;
                _Command = command;
                _Entity = entity;
                _Item = item;
            }

            /// <summary>
            /// Null when the predicate is always true.
            /// </summary>
            public string Translate(Expression body)
            {
                if (!ReadsItem(body))
                    return true.Equals(Evaluate(body)) ? null : "1 = 0";
                return Write(body);
            }

            private bool ReadsItem(Expression e)
            {
                var finder = new ParameterFinder(_Item);
                finder.Visit(e);
                return finder.Found;
            }

            private static object Evaluate(Expression e)
            {
                return Expression.Lambda(e).Compile().DynamicInvoke();
            }

            private string Write(Expression e)
            {
                if (!ReadsItem(e))
                {
                    object value = Evaluate(e);
                    return value == null ? "NULL" : DataParameterFactory.Create(_Command, _Builder.ParameterToken, value).ParameterName;
                }
                switch (e.NodeType)
                {
                    case ExpressionType.Convert:
                        return Write(((UnaryExpression)e).Operand);
                    case ExpressionType.Not:
                        return "NOT (" + Write(((UnaryExpression)e).Operand) + ")";
                    case ExpressionType.AndAlso:
                    case ExpressionType.And:
                        return Binary((BinaryExpression)e, "AND");
                    case ExpressionType.OrElse:
                    case ExpressionType.Or:
                        return Binary((BinaryExpression)e, "OR");
                    case ExpressionType.Equal:
                        return Compare(((BinaryExpression)e).Left, ((BinaryExpression)e).Right, "=", "IS NULL");
                    case ExpressionType.NotEqual:
                        return Compare(((BinaryExpression)e).Left, ((BinaryExpression)e).Right, "<>", "IS NOT NULL");
                    case ExpressionType.LessThan:
                        return Binary((BinaryExpression)e, "<");
                    case ExpressionType.LessThanOrEqual:
                        return Binary((BinaryExpression)e, "<=");
                    case ExpressionType.GreaterThan:
                        return Binary((BinaryExpression)e, ">");
                    case ExpressionType.GreaterThanOrEqual:
                        return Binary((BinaryExpression)e, ">=");
                    case ExpressionType.Call:
                        var call = (MethodCallExpression)e;
                        if (call.Method.Name == "get_Item" && call.Object == _Item)
                            return Column(Evaluate(call.Arguments[0]));
                        if (call.Method.Name == "Equals" && call.Object != null && call.Arguments.Count == 1)
                            return Compare(call.Object, call.Arguments[0], "=", "IS NULL");
                        break;
                }
                throw new NotSupportedException(string.Format("The expression '{0}' is not supported", e));
            }

            private string Binary(BinaryExpression e, string op)
            {
                return "(" + Write(e.Left) + " " + op + " " + Write(e.Right) + ")";
            }

            private string Compare(Expression left, Expression right, string op, string nullOp)
            {
                if (!ReadsItem(left))
                {
                    var swap = left;
                    left = right;
                    right = swap;
                }
                if (!ReadsItem(right) && Evaluate(right) == null)
                    return "(" + Write(left) + " " + nullOp + ")";
                return "(" + Write(left) + " " + op + " " + Write(right) + ")";
            }

            private string Column(object key)
            {
                var property = _Entity.GetProperties().Single(p => key is Guid ? p.PropertyUid.Equals(key) : p.Name == (key as string));
                return _Builder.Names.Format(property);
            }
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _Parameter;

            public bool Found { get; private set; }

            public ParameterFinder(ParameterExpression parameter)
            {
                _Parameter = parameter;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                if (node == _Parameter)
                    Found = true;
                return node;
            }
        }
    }
}
