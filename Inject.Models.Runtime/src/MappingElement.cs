/*
 * Base for mapping elements; it adds nothing to Element<T> and passes copies straight through.
 */
namespace Inject.Models.Runtime
{
    public abstract class MappingElement<T> : Element<T>, IMappingElement<T>
        where T : IMappingElement
    {
        protected MappingElement()
        { }

        protected MappingElement(MappingElement<T> original)
            : base(original)
        { }
    }
}
