/*
 * Property-grid editor whose button opens ClassifierOperationCollectionEditorDialog modally, with
 * no prior check on the descriptor. The PropertyItem comes from ResolveEditor, which must run
 * before any click. The dialog's ItemsSource is bound to that item's Value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Modeler.Controls
{
	public partial class ClassifierOperationCollectionEditor : UserControl, ITypeEditor
	{
		private PropertyItem Item { get; set; }
		public ClassifierOperationCollectionEditor()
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
			ClassifierOperationCollectionEditorDialog _AggregateCollectionEditor = new ClassifierOperationCollectionEditorDialog(this.Item);

			Binding _Binding = new Binding("Value");
			_Binding.Source = this.Item;
			// A OneWay binding for a read-only property means the dialog's list is never written
			// back to Value. Otherwise the binding is TwoWay.
			_Binding.Mode = this.Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
			BindingOperations.SetBinding(_AggregateCollectionEditor, Inject.Modules.Modeler.Controls.ClassifierOperationCollectionEditorDialog.ItemsSourceProperty, _Binding);

			_AggregateCollectionEditor.ShowDialog();
		}

		#endregion // ITypeEditor
	}

}
