namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// View model editing the application settings.
    /// </summary>
    public interface IApplicationSettingsViewModel
        : Framework.Presentation.IViewModel
    {
    }
}
