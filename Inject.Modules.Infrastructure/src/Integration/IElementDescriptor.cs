/*
 * Describes a named element and reports whether new elements may be added or removed.
 */
namespace Inject.Modules.Infrastructure.Integration
{
    public interface IElementDescriptor
    {
        string Name { get; set; }
        bool CanAddNew();
        bool CanRemove();
    }
}
