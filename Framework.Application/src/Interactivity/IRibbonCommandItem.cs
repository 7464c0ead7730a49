/*
 * Command item with an object parameter that adds a large image and a ribbon tooltip.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Framework.Application.Infrastructure;

namespace Framework.Interactivity
{
    public interface IRibbonCommandItem : ICommandItem<object>
    {
        string LargeImage { get; }
        IRibbonToolTip RibbonToolTip { get; }
    }
}
