using System;
using System.Linq;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class ConnectionEditor
   {
      public static IConnection Edit(IProvider provider)
      {
         IConnectionView factory = ProviderServiceFactoryFactory.Create(provider)
            .Create<IConnectionViewFactory>()
            ?.Create(provider);

         // Returns null when no view factory exists or the dialog was not confirmed, so callers
         // must handle a null connection.
         return factory != null && factory.Show() ? factory.Connection : null;
      }

      /// <summary>
      /// Shows the provider's window over a copy of an existing connection, since the windows edit
      /// their connection in place; on OK the copy's settings are taken over, on Cancel the
      /// connection stays as it was. True when it was confirmed. A run calls this from its worker
      /// thread, where WPF can't create a window, so the window is made and shown on the
      /// application's UI thread; where WPF isn't loaded (no application) it is shown on the
      /// calling thread.
      /// </summary>
      public static bool Edit(IConnection connection)
      {
         var original = (Connection)connection;
         var copy = Copy(original, (Connection)Activator.CreateInstance(original.GetType()));
         Func<bool> edit = () =>
         {
            IConnectionView view = ProviderServiceFactoryFactory.Create(connection.GetProvider())
               .Create<IConnectionViewFactory>()
               ?.Create(copy);

            return view != null && view.Show();
         };

         var confirmed = AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework") ? OnUIThread(edit) : edit();
         if (confirmed)
            Copy(copy, original);
         return confirmed;
      }

      /// <summary>
      /// Copies what the connection windows edit: the connection's settings and keys (each key
      /// its own pair, since the windows set a key's value in place), and a file's options and
      /// tables. The password is copied as it is stored.
      /// </summary>
      private static Connection Copy(Connection from, Connection to)
      {
         to.Provider = from.Provider;
         to.Name = from.Name;
         to.Description = from.Description;
         to.Identifier = from.Identifier;
         to.HostName = from.HostName;
         to.UserName = from.UserName;
         to.EncryptedPassword = from.EncryptedPassword;
         to.Language = from.Language;
         to.ConnectTimeOut = from.ConnectTimeOut;
         to.CommandTimeOut = from.CommandTimeOut;
         to.SessionTimeOut = from.SessionTimeOut;
         to.IntegratedSecurity = from.IntegratedSecurity;
         to.IdentityPolicy = from.IdentityPolicy;
         to.Keys.Clear();
         to.Keys.AddRange(from.Keys.Select(k => new KeyValue<string, object>(k.Key, k.Value)));

         var file = to as FileConnection;
         if (file != null)
         {
            var source = (FileConnection)from;
            file.SchemaPath = source.SchemaPath;
            file.SchemaOnFirsRow = source.SchemaOnFirsRow;
            file.HeaderSizeInRows = source.HeaderSizeInRows;
            file.FooterSizeInRows = source.FooterSizeInRows;
            file.Source.Entities.Clear();
            foreach (var entity in source.Source.Entities)
               file.Source.Entities.Add(entity.Clone());
         }
         return to;
      }

      private static bool OnUIThread(Func<bool> edit)
      {
         var application = System.Windows.Application.Current;

         return application == null || application.Dispatcher.CheckAccess() ? edit() : application.Dispatcher.Invoke(edit);
      }
   } 
}
