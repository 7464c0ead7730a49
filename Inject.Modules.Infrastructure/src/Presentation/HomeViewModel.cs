using Framework.Presentation;

namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// View model of the home page; its interface gives it nothing to hold.
    /// </summary>
    public class HomeViewModel : ViewModel, IHomeViewModel
    {
    }
}
