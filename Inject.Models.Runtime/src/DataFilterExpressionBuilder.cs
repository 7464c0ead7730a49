/*
 * Turns a filter's conditions into a predicate over IItem. It writes Dynamic LINQ text with
 * numbered placeholders, collects the matching values, and parses both with
 * DynamicExpressionParser. Conditions that are not DataConditionExpression are skipped. For each
 * condition, the text overload writes the conjunction and a cast comparison, then the value
 * overload appends the value converted to the property's type.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Linq;
using System.Linq.Expressions;
using System.Linq.Dynamic.Core;

using Framework;
using Framework.Application.Data;
using Framework.Converters;
using Framework.Reflection;

namespace Inject.Models.Runtime
{
    public sealed class DataFilterExpressionBuilder
    {
        public static Expression<Func<IItem, bool>> Build(DataEntity entity, DataFilter filter)
        {
            // A null entity, a null filter, or a filter with no expression conditions yields null
            // instead of a predicate.
            if (entity == null)
            {
                return null;
            }

            if (filter == null)
            {
                return null;
            }

            List<DataConditionExpression> conditions = filter.Conditions.OfType<DataConditionExpression>().ToList();
            if (conditions.Count == 0)
            {
                return null;
            }

            StringBuilder expression = new StringBuilder();
            List<object> parameters = new List<object>();

            // Text and parameter must advance together: each condition's placeholder @n uses the
            // parameter count before its value is added. Example: the second condition is written
            // as "Int32(Age) > @1".
            foreach (DataConditionExpression condition in conditions)
            {
                // Single throws unless exactly one property has the condition's identifier; this
                // call also guarantees that the value overload below finds that property.
                Build(condition, expression, parameters, entity.Properties.Single(q => q.Identifier == condition.Property).PropertyType);
                Build(condition, entity, parameters);
            }

            return DynamicExpressionParser.ParseLambda<IItem, bool>(null, false, expression.ToString(), parameters.ToArray());
        }

        private static void Build(DataConditionExpression condition, StringBuilder expression, List<object> parameters, Type type)
        {
            // Any other conjunction value appends no joiner before the clause.
            if (condition.Conjunction == ConjunctionType.And)
            {
                expression.Append(" and ");
            }
            else if (condition.Conjunction == ConjunctionType.Or)
            {
                expression.Append(" or ");
            }

            // The item gives the value as object, so it is converted to the column type to compare.
            expression.AppendFormat("{0}({1}) {2} @{3}", type.Name, condition.Property, condition.Operator.GetText(), parameters.Count);
        }

        private static void Build(DataConditionExpression condition, DataEntity entity, List<object> parameters)
        {
            DataProperty p = entity.Properties.SingleOrDefault(q => q.Identifier == condition.Property);

            Type type = p.PropertyType;
            object value = condition.Value;

            // A null value stays null only when the condition asks for a null comparison.
            // Otherwise a string property compares against an empty string, and any other type
            // compares against the value GetDefault gives for the property type.
            if (value == null)
            {
                if (!condition.Null)
                {
                    if (type == typeof (string))
                    {
                        value = string.Empty;
                    }
                    else
                    {
                        value = type.GetDefault();
                    }
                }
            }
            else
            {
                // A value of another runtime type is converted to the property type, so it matches
                // the cast written into the text.
                if (p.PropertyType != value.GetType())
                {
                    value = TypeChangeHelper.ChangeType(value, p.PropertyType);
                }
            }

            parameters.Add(value);
        }
    }
}
