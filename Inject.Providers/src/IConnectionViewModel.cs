/*
 * Connection view model that also enumerates servers and exposes a test command and availability.
 */
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public interface IConnectionViewModel : IItemViewModel<Connection>, IServerEnumeration
   {
      ICommand TestCommand { get; }
      bool Available { get; }
   }
}
