/*
 * Shell model exposing an application context of type TContext and a ClosingCommand.
 */
using System.Windows.Input;

using Framework.Application;

namespace Framework.Presentation
{
    public interface IShellModel<TContext> where TContext : IApplicationContext
    {
        TContext Context { get; }
        ICommand ClosingCommand { get; }
    }
}
