/*
 * Pane for a transform phase, holding a toolbar and the transform model tree it shows.
 */
using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformPhasePaneModel : IViewModel
    {
        CommandItemCollection<object> Toolbar { get; }
        ITransformModelTreeViewModel ModelTreeView { get; }
    }

}
