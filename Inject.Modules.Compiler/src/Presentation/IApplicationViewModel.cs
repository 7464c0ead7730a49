namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Group node of the solution tree listing one part of an application.
    /// </summary>
    public interface IApplicationViewModel : ISolutionTreeViewItemModel
    {
    }
}
