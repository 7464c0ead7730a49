using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// View model of the compiler's debug view, by whose type that view is closed.
    /// </summary>
    public interface ICompilerDebugViewModel : IViewModel
    {
    }
}
