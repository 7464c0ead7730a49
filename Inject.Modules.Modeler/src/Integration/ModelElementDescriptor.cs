using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Modeler;
namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Limits element descriptors to reference types that implement IModelElement of themselves and
    /// have a parameterless constructor.
    /// </summary>
    public class ModelElementDescriptor<T>:ElementDescriptor<T> where T:class,IModelElement<T>,new()
    {
        public ModelElementDescriptor(T element):base(element) {

        }
    }
}
