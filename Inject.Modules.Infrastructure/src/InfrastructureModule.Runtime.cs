using Framework;
using Framework.Integration;
using Inject.Modules.Infrastructure;

namespace Ellerio.Eety.Infrastructure
{
    public partial class InfrastructureModule
    {
        /// <summary>
        /// The unit of work over the current solution, and the singleton store it keeps the
        /// solution's context in.
        /// </summary>
        partial void RegisterRuntimeServices()
        {
            RegisterIfMissing<ISingletonContainer, SingletonContainer>(true);
            RegisterIfMissing<IUnitOfWork, CurrentUnitOfWork>(false);
        }
    }
}
