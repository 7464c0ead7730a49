/*
 * Validation that accepts everything: both overloads ignore their arguments and return a new valid
 * state with an empty message, so even a null entity passes.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Framework.Validation
{
    public class AlwaysValidated<TEntity> : IValidation<TEntity>
    {
        public IValidationState Validate(TEntity entity)
        {
            return new ValidationState(true);
        }

        public IValidationState Validate(TEntity entity, string propertyName)
        {
            return new ValidationState(true);
        }
    }
}
