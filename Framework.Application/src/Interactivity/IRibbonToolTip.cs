/*
 * Text and image sources for a ribbon tooltip, split into a main part (title, description, image)
 * and a footer with the same three fields.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace Framework.Interactivity
{
    public interface IRibbonToolTip
    {
        string Title { get; }
        string Description { get; }
        string ImageSource { get; }
        string FooterTitle { get; }
        string FooterDescription { get; }
        string FooterImageSource { get; }
    }
}
