/*
 * Property-grid editor whose button opens AssociationCollectionEditorDialog modally for the
 * PropertyItem stored by ResolveEditor. The dialog's ItemsSource is bound to that item's Value.
 * Unlike the aggregate and reference editors, it opens the dialog without first asking the
 * descriptor anything.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Modeler.Controls
{
	public partial class AssociationCollectionEditor : UserControl, ITypeEditor
	{
		private PropertyItem Item { get; set; }
		public AssociationCollectionEditor()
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
			AssociationCollectionEditorDialog _AssociationCollectionEditor = new AssociationCollectionEditorDialog(this.Item);

			Binding _Binding = new Binding("Value");
			_Binding.Source = this.Item;
			// A read-only property gets a OneWay binding, so changes made in the dialog are never
			// pushed back to its Value.
			_Binding.Mode = this.Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
			BindingOperations.SetBinding(_AssociationCollectionEditor, Inject.Modules.Modeler.Controls.AssociationCollectionEditorDialog.ItemsSourceProperty, _Binding);

			_AssociationCollectionEditor.ShowDialog();
		}

		#endregion // ITypeEditor
	}

}
