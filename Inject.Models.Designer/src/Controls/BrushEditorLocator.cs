/*
 * Serves the property grid's brush editor by fetching an IBrushTypeEditor from the service locator
 * on each request and handing the work to it; a null result throws with this class's name.
 */
using CommonServiceLocator;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Models.Designer.Controls {
	public class BrushEditorLocator : ITypeEditor {
		#region Interface Implementations

		public System.Windows.FrameworkElement ResolveEditor(PropertyItem propertyItem) {
			IBrushTypeEditor editor = ServiceLocator.Current.GetInstance<IBrushTypeEditor>();

			if(editor == null)
				throw new System.InvalidOperationException(GetType().FullName);

			return editor.ResolveEditor(propertyItem);
		}

		#endregion
	}
}
