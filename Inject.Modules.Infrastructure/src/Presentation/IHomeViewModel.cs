namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// View model of the home page, which the ribbon's Home command asks for.
    /// </summary>
    public interface IHomeViewModel
        : Framework.Presentation.IViewModel
    {
    }
}
