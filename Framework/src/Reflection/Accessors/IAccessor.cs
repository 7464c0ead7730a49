/*
 * Declares untyped get and set of a value on a given object.
 */
namespace Framework.Reflection.Accessors
{
    public interface IAccessor
    {
        object GetValue(object obj);
        void SetValue(object obj, object value);
    }
}
