using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Table node of the model tree, with the identifiers a workflow plan is filtered by.
    /// </summary>
    public interface ITableViewModel : IModelElementModel
    {
        IModelClassifier Classifier { get; }
    }
}
