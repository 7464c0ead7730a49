using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Tree of the connections a data mapping can draw from.
    /// </summary>
    public interface IConnectionGroupTreeViewModel : ITreeViewModel
    {
    }
}
