/*
 * Wizard page model asked with a payload whether it may be left, and given a payload when entered.
 */
namespace Framework.Presentation
{
    public interface IWizardPageViewModel : IViewModel
    {
        bool CanNavigateFrom<TPayload>(TPayload payLoad);
        void OnNavigateTo<TPayload>(TPayload payLoad);
    }
}
