/*
 * A view whose data context can be read and replaced.
 */
namespace Framework.Presentation
{
    public interface IView
    {
        object DataContext { get; set; }
    }
}
