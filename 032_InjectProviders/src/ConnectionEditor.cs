using System;
using System.Linq;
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

      /// <summary>
      /// Shows the provider's window over an existing connection, which the window edits in
      /// place; true when it was confirmed. A run calls this from its worker thread, where WPF
      /// can't create a window, so the window is made and shown on the application's UI thread;
      /// where WPF isn't loaded (no application) it is shown on the calling thread.
      /// </summary>
      public static bool Edit(IConnection connection)
      {
         Func<bool> edit = () =>
         {
            IConnectionView view = ProviderServiceFactoryFactory.Create(connection.GetProvider())
               .Create<IConnectionViewFactory>()
               .Create(connection);

            return view != null && view.Show();
         };

         return AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework") ? OnUIThread(edit) : edit();
      }

      private static bool OnUIThread(Func<bool> edit)
      {
         var application = System.Windows.Application.Current;

         return application == null || application.Dispatcher.CheckAccess() ? edit() : application.Dispatcher.Invoke(edit);
      }
   } 
}
