using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IWorkflowMappingPane : IView
    {
    }
}
