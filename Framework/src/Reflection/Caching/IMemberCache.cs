/*
 * Declares a member cache keyed by declaring type and member name, with Find and Add.
 */
namespace Framework.Reflection.Caching
{
    public interface IMemberCache
    {
        bool Find(System.Type declaringType, string memberName, out IMember member);
        void Add(System.Type declaringType, string memberName, out IMember member);
    }
}
