/*
 * Property-grid editor whose button opens ReferenceCollectionEditorDialog modally, but only when
 * the edited AssociationDescriptor allows adding a reference. ResolveEditor must run before any
 * click, because it stores the PropertyItem the handler uses. The dialog's ItemsSource is bound to
 * that item's Value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Modeler.Controls
{
	public partial class ReferenceCollectionEditor : UserControl, ITypeEditor
	{
		private PropertyItem Item { get; set; }
		public ReferenceCollectionEditor()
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
			Integration.AssociationDescriptor _Descriptor = Item.Instance as Integration.AssociationDescriptor;
			// CanAddReference is called with null. A false answer makes the click a no-op, and no
			// dialog is created.
			if (_Descriptor.CanAddReference(null))
			{
				ReferenceCollectionEditorDialog _ReferenceCollectionEditor = new ReferenceCollectionEditorDialog(this.Item);

				Binding _Binding = new Binding("Value");
				_Binding.Source = this.Item;
				// OneWay for a read-only property, so the dialog never writes back to Value.
				// Otherwise the binding is TwoWay.
				_Binding.Mode = this.Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
				BindingOperations.SetBinding(_ReferenceCollectionEditor, Inject.Modules.Modeler.Controls.ReferenceCollectionEditorDialog.ItemsSourceProperty, _Binding);

				_ReferenceCollectionEditor.ShowDialog();
			}

		}

		#endregion // ITypeEditor
	}

}
