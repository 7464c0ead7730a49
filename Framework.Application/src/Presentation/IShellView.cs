/*
 * A shell view that can be told to show itself.
 */
namespace Framework.Presentation
{
    public interface IShellView
    {
        void ShowView();
    }
}
