/*
 * A pipeline stage that is started with a cancellation source, accepts items of type T one at a
 * time, and returns a TaskStatus from Complete.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Framework.Messaging
{
    public interface IPipelineStage<T>
    {
        void Start(CancellationTokenSource cancellation);
        TaskStatus Complete();

        void Accept(T obj);
    }
}
