/*
 * Layout panel kinds; Table is the one that adds counts to LayoutTemplate.
 */
namespace Inject.Models.Designer.Template
{
    public enum PanelType
    {
        Canvas,
        Dock,
        Flow,
        Table
    }
}
