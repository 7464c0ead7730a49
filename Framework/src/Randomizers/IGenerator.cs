/*
 * Declares a generator whose Generate returns an object.
 */
namespace Framework.Randomizers
{
    public interface IGenerator
    {
        object Generate();
    }
}
