namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// Docking view showing the properties of the selected element.
    /// </summary>
    public interface IElementPropertyView
        : IDockingView
    {
    }
}
