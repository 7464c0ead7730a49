/*
 * In-memory unit of work over CurrentObjectContext. It takes its singleton container from the
 * service locator, so the locator must be set up before construction.
 */
using Framework;
using Framework.Integration;
using Framework.Integration.InMemory;
using CommonServiceLocator;

namespace Inject.Modules.Infrastructure
{
    public class CurrentUnitOfWork : InMemoryUnitOfWork<CurrentObjectContext>, IInMemoryUnitOfWork
    {
        public CurrentUnitOfWork()
            : base(ServiceLocator.Current.GetInstance<ISingletonContainer>())
        {
        }
    }
}
