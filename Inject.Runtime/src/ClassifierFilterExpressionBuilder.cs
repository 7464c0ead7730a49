using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Converters;
using Framework.Reflection;
using Inject.Models;
using Inject.Models.Modeler;

namespace Inject.Runtime
{
    /// <summary>
    /// Turns the conditions of a classifier filter into a predicate over the classifier's items;
    /// groups nest, and each condition is joined to the ones before it by its conjunction.
    /// </summary>
    public sealed class ClassifierFilterExpressionBuilder
    {
        public static Expression<Func<IItem, bool>> Build(Classifier classifier, Filter filter)
        {
            var item = Expression.Parameter(typeof(IItem), "item");
            return Expression.Lambda<Func<IItem, bool>>(Build(classifier, filter.Conditions, item), item);
        }

        private static Expression Build(Classifier classifier, IEnumerable<Condition> conditions, ParameterExpression item)
        {
            Expression result = null;
            foreach (var condition in conditions)
            {
                var group = condition as ConditionGroup;
                var expression = group != null ? Build(classifier, group.Conditions, item) : Build(classifier, (ConditionExpression)condition, item);
                result = result == null ? expression
                    : condition.Conjunction == ConjunctionType.Or ? Expression.OrElse(result, expression) : Expression.AndAlso(result, expression);
            }
            return result ?? Expression.Constant(true);
        }

        /// <summary>
        /// The value is converted to the property's type; a null value without the Null flag
        /// becomes the type's empty value, as in the data filters.
        /// </summary>
        private static Expression Build(Classifier classifier, ConditionExpression condition, ParameterExpression item)
        {
            var type = DataTypeConverter.Convert(classifier.Properties.Single(p => p.Uid == condition.Property));
            var value = condition.Value;
            if (value != null)
                value = TypeChangeHelper.ChangeType(value, type);
            else if (!condition.Null)
                value = type == typeof(string) ? string.Empty : type.GetDefault();
            return Expression.Call(typeof(ClassifierFilterExpressionBuilder).GetMethod("Match"), item, Expression.Constant(condition.Property), Expression.Constant(condition.Operator), Expression.Constant(value, typeof(object)));
        }

        public static bool Match(IItem item, Guid property, OperatorType op, object value)
        {
            var compare = Comparer.Default.Compare(item[property], value);
            switch (op)
            {
                case OperatorType.Equal: return compare == 0;
                case OperatorType.NotEqual: return compare != 0;
                case OperatorType.GreaterThan: return compare > 0;
                case OperatorType.GreaterThanOrEqual: return compare >= 0;
                case OperatorType.LesserThan: return compare < 0;
                default: return compare <= 0;
            }
        }
    }
}
