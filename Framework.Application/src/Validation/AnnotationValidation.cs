/*
 * Checks an entity against its DataAnnotations attributes with Validator, either as a whole object
 * or as one named property, and folds all error messages into one ValidationState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Framework.Validation
{
    public class AnnotationValidation<TEntity> : IValidation<TEntity>
    {
        private string GetResultsMessage(IEnumerable<ValidationResult> results)
        {
            // Both callers pass a list, so this branch always runs; no results give an empty
            // string, and messages A and B become A, NewLine, B.
            if (results != null)
            {
                 return string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage).ToArray());
            }

            return string.Empty;
        }

        public IValidationState Validate(TEntity entity)
        {
            ValidationContext context = new ValidationContext(entity, null, null);
            List<ValidationResult> results = new List<ValidationResult>();

            // Passing true checks all property attributes, not only Required; nested objects are
            // not descended into.
            bool valid = Validator.TryValidateObject(entity, context, results, true);
            return new ValidationState(valid, GetResultsMessage(results));
        }

        public IValidationState Validate(TEntity entity, string propertyName)
        {
            ValidationContext context = new ValidationContext(entity, null, null) { MemberName = propertyName };
            List<ValidationResult> results = new List<ValidationResult>();

            // propertyName must name a public instance property declared on TEntity itself, read
            // by reflection; otherwise GetProperty returns null and GetValue throws
            // NullReferenceException.
            bool valid = Validator.TryValidateProperty(typeof(TEntity).GetProperty(propertyName).GetValue(entity, null), context, results);
            return new ValidationState(valid, GetResultsMessage(results));
        }
    }
}
