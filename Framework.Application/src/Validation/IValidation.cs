/*
 * Validates a whole entity or one named property, returning an IValidationState.
 */
using System.Linq.Expressions;

namespace Framework.Validation
{
    public interface IValidation<TEntity>
    {
        IValidationState Validate(TEntity entity);
        IValidationState Validate(TEntity entity, string propertyName);
    }
}
