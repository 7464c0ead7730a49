/*
 * Combo-box editor for the property grid whose choices are exactly what GetClassifiers returns
 * from the edited instance, read through the IClassifierSelector interface.
 */
using System.Collections;
using System.Collections.Generic;

using Inject.Modules.Modeler.Integration;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Modeler.Controls
{
	public class ClassifierComboBoxEditor : ComboBoxEditor
	{
		#region Implementation

		protected override IList<object> CreateItemsSource(PropertyItem propertyItem)
		{
			IClassifierSelector _ClassifierSelector = propertyItem.Instance as IClassifierSelector;
			return _ClassifierSelector.GetClassifiers();
		}

		#endregion // Implementation
	}

}
