using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Models.Designer.Controls
{
    /// <summary>
    /// Property grid editor for brush values, registered with the service locator.
    /// </summary>
    public interface IBrushTypeEditor : ITypeEditor
    {
    }
}
