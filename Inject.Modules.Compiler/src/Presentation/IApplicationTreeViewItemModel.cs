using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Solution tree node over one element of an application.
    /// </summary>
    public interface IApplicationTreeViewItemModel<T> : ITreeViewItemModel where T : class
    {
    }
}
