using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Pane of an extract or load phase: a toolbar over the tree of the phase's mappings.
    /// </summary>
    public interface IDataActivityPaneModel : IViewModel
    {
        CommandItemCollection<object> Toolbar { get; }
        IDataActivityTreeViewModel MappingTreeView { get; }
    }
}
