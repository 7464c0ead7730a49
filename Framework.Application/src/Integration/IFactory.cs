/*
 * Creates T instances, either plainly or from a composite argument of type C.
 */
namespace Framework.Integration
{
    public interface IFactory<T> where T : class, new()
    {
        T Create();
        T Create<C>(C composite);
    }
}
