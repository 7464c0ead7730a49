/*
 * Object context over a Solution whose root comes from SolutionFactory.Create each time a context
 * is constructed.
 */
using Framework.Integration.InMemory;
using Inject.Runtime;

namespace Inject.Modules.Infrastructure
{
    public class CurrentObjectContext : CompositeObjectContext<Solution>
    {
        public CurrentObjectContext()
            : base(SolutionFactory.Create())
        {
        }
    }
}
