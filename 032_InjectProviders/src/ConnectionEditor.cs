using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class ConnectionEditor
   {
      public static IConnection Edit(IProvider provider)
      {
         IConnectionView factory = ProviderServiceFactoryFactory.Create(provider)
            .Create<IConnectionViewFactory>()
            .Create(provider);

         // Returns null when no view factory exists or the dialog was not confirmed, so callers
         // must handle a null connection.
         return factory != null && factory.Show() ? factory.Connection : null;
      }
   } 
}
