/*
 * Exposes a WPF ICommand through a read-only property.
 */
using System.Windows.Input;

namespace Framework.Interactivity
{
    public interface ICommandAdapter
    {
        ICommand Command
        {
            get;
        }
    }
}
