/*
 * Kinds of view: window, page or control.
 */
namespace Inject.Models.Designer.Template
{
    public enum ViewType
    {
        Window,
        Page,
        Control
    }
}
