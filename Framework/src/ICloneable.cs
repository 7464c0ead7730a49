/*
 * Declares a typed Clone that returns T rather than object.
 */
namespace Framework
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
