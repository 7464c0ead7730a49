/*
 * Property-grid editor for a phase-mapping collection property. The grid calls ResolveEditor,
 * which remembers the property item and returns this control. The button then opens a modal
 * PhaseMappingCollectionEditorDialog bound to that item's value.
 */
using Inject.Modules.Compiler.Integration;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Compiler.Controls
{
    public partial class PhaseMappingCollectionEditor : UserControl, ITypeEditor
    {
        #region Property
        private PropertyItem Item
        {
            get;
            set;
        }
        #endregion
        #region Constructors
        public PhaseMappingCollectionEditor()
        {
            InitializeComponent();
        }
        #endregion
        #region ITypeEditor Members
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            this.Item = propertyItem;
            return this;
        }
        #endregion
        #region Event Handlers
        private void Button_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            // Item is set only by ResolveEditor, so this handler relies on the grid having
            // resolved the editor first.
            var dialog = new PhaseMappingCollectionEditorDialog(this.Item);
            var binding = new Binding("Value");
            binding.Source = this.Item;
            // A read-only property gets a one-way binding, so the dialog cannot push an edited
            // list back into Value.
            binding.Mode = Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay;
            dialog.SetBinding(PhaseMappingCollectionEditorDialog.ItemsSourceProperty, binding);
            dialog.ShowDialog();
        }
        #endregion
    }
}
