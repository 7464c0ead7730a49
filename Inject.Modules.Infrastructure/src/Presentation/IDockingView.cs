namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// View hosted by the docking layout.
    /// </summary>
    public interface IDockingView
        : Framework.Presentation.IView
    {
    }
}
