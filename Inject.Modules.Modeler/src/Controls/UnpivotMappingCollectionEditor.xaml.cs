/*
 * A property-grid editor for an unpivot descriptor's mapping list. ResolveEditor stores the
 * property item and returns this control. The button opens UnpivotMappingCollectionEditorDialog
 * bound to the item's Value, but only while the owning UnpivotDescriptor allows another mapping.
 */
namespace Inject.Modules.Modeler.Controls
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Integration;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

    #endregion

    public partial class UnpivotMappingCollectionEditor : UserControl, ITypeEditor
    {
        #region Public Constructors

        public UnpivotMappingCollectionEditor()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Set by ResolveEditor before any click, since Button_Click reads its Instance, Value and
        /// IsReadOnly.
        /// </summary>
        private Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem Item { get; set; }

        #endregion

        #region Public Methods

        public FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
            this.Item = propertyItem;
            return this;
        }

        #endregion

        #region Private Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var unpivot = this.Item.Instance as UnpivotDescriptor;

            // CanAddMapping is asked with a null mapping. When it returns false, the click does
            // nothing and no dialog opens.
            if (unpivot.CanAddMapping(null))
            {
                var editor = new UnpivotMappingCollectionEditorDialog(this.Item);
                // OneWay for read-only properties. TwoWay otherwise, so a list replaced in the
                // dialog is written back to Value.
                var binding = new Binding("Value")
                {
                    Source = this.Item,
                    Mode = this.Item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay
                };

                BindingOperations.SetBinding(editor, UnpivotMappingCollectionEditorDialog.ItemsSourceProperty, binding);

                editor.ShowDialog();
            }
        }

        #endregion
    }
}
