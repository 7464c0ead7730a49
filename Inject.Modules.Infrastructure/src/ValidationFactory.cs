/*
 * Exposes the framework's annotation validation factory in this module's namespace with a public
 * parameterless constructor.
 */
using Framework.Application.Data;
using System.ComponentModel.Composition;
using Framework.Validation;
namespace Inject.Modules.Infrastructure
{
    public class ValidationFactory
        : AnnotationValidationFactory
    {
        public ValidationFactory()
        { }
    }
}
