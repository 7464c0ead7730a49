/*
 * Returns a new AnnotationValidation for the requested entity type on each call to Create.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Framework.Validation
{
    public class AnnotationValidationFactory : IValidationFactory
    {
        public IValidation<TEntity> Create<TEntity>()
        {
            return new AnnotationValidation<TEntity>();
        }
    }
}
