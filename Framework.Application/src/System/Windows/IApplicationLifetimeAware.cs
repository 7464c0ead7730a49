/*
 * Receives notifications around application start and exit through Starting, Started, Exiting and
 * Exited.
 */
namespace System.Windows
{
    public interface IApplicationLifetimeAware
    {
        void Exited();
        void Exiting();
        void Started();
        void Starting();
    }
}
