using Framework.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
    /// <summary>
    /// The desktop's main window.
    /// </summary>
    public interface IApplicationShell : IShellView
    {
    }
}
