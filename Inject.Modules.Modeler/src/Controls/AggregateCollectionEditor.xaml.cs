/*
 * Property-grid editor that shows a button which opens AggregateCollectionEditorDialog modally for
 * the edited property. ResolveEditor must run before any click, because it stores the PropertyItem
 * that the click handler reads. The dialog's ItemsSource is bound to that item's Value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Modeler.Controls
{
	public partial class AggregateCollectionEditor : UserControl, ITypeEditor
	{
		private PropertyItem Item { get; set; }
		public AggregateCollectionEditor()
		{
			this.InitializeComponent();
		}

		#region Implementation of ITypeEditor

		public FrameworkElement ResolveEditor(PropertyItem propertyItem)
		{
			this.Item = propertyItem;
			return this;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			Integration.AggregationDescriptor _Descriptor = this.Item.Instance as Integration.AggregationDescriptor;
			// The descriptor is asked with a null argument. When it answers false, the click does
			// nothing and no dialog appears.
			if (_Descriptor.CanAddAggregate(null))
			{
				AggregateCollectionEditorDialog _AggregateCollectionEditor = new AggregateCollectionEditorDialog(this.Item);

				Binding _Binding = new Binding("Value");
				_Binding.Source = this.Item;
				// A read-only property gets a OneWay binding, so edits made in the dialog are
				// never written back to its Value.
				_Binding.Mode = this.Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
				BindingOperations.SetBinding(_AggregateCollectionEditor, Inject.Modules.Modeler.Controls.AggregateCollectionEditorDialog.ItemsSourceProperty, _Binding);

				_AggregateCollectionEditor.ShowDialog();
			}

		}

		#endregion // ITypeEditor
	}

}
