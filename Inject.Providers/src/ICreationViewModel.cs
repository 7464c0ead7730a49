/*
 * View model over a Connection that exposes a test command and whether it is available.
 */
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public interface ICreationViewModel : IItemViewModel<Connection>
   {
      ICommand TestCommand { get; }
      bool Available { get; }
   }
}
