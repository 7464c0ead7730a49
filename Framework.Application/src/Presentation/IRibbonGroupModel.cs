/*
 * Ribbon menu model that adds a name, an enabled flag and WPF Visibility.
 */
using System.Windows;

namespace Framework.Presentation
{
    public interface IRibbonGroupModel : IRibbonApplicationMenuModel
    {
        string Name { get; }
        bool Enabled { get; set; }
        Visibility Visible { get; set; }
    }
}
