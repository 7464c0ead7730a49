/*
 * Describes a type as an ITypeable with a set of property members.
 */
namespace Framework.Reflection
{
    public interface IClass : ITypeable
    {
        IMemberSet<IMember> Properties { get; }
    }
}
