/*
 * Creates an IValidation for any requested entity type.
 */
using System.ComponentModel.DataAnnotations;

namespace Framework.Validation
{
    public interface IValidationFactory
    {
        IValidation<TEntity> Create<TEntity>();
    }
}
