/*
 * Presents an entry in a list with text, image, key tip and tooltip strings, plus settable
 * selection and WPF Visibility state.
 */
using System.Windows;

namespace Framework.Application.Infrastructure
{
    public interface IListItem
    {
        string Text { get; }
        string Image { get; }
        string KeyTip { get; }
        string ToolTip { get; }
        bool Selected { get; set; }
        Visibility Visible { get; set; }
    }
}
