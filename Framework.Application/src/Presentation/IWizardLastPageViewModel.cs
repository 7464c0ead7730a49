/*
 * Final wizard page model that also receives a payload when the wizard closes.
 */
namespace Framework.Presentation
{
    public interface IWizardLastPageViewModel : IWizardPageViewModel
    {
        void OnClose<TPayload>(TPayload payLoad);
    }
}
