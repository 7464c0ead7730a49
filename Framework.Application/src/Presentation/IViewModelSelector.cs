/*
 * Holds a settable selected view model of type TViewModel.
 */
namespace Framework.Presentation
{
    public interface IViewModelSelector<TViewModel> where TViewModel : IViewModel
    {
        TViewModel SelectedItem { get; set; }
    }
}
