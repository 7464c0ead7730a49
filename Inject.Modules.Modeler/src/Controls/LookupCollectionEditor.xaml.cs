/*
 * A property-grid editor that appears as a control and, when its button is clicked, opens a modal
 * LookupCollectionEditorDialog for the property it was resolved for. ResolveEditor records the
 * property item and returns the control itself. The click handler binds the dialog's ItemsSource
 * to that item's Value, so the dialog edits the same collection the grid shows.
 */
namespace Inject.Modules.Modeler.Controls
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using Inject.Modules.Infrastructure.Controls;
    using Integration;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

    #endregion

    public partial class LookupCollectionEditor : UserControl, ITypeEditor
    {
        #region Public Constructors

        public LookupCollectionEditor()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Set only by ResolveEditor and read by Button_Click, so the grid must resolve the editor
        /// before the button is used.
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
            var editor = new LookupCollectionEditorDialog(this.Item);
            // Read-only properties get OneWay, so the dialog cannot write a list back to Value.
            // Otherwise TwoWay lets a replaced ItemsSource flow back to the item.
            var binding = new System.Windows.Data.Binding("Value")
            {
                Source = this.Item,
                Mode = this.Item.IsReadOnly ? System.Windows.Data.BindingMode.OneWay : System.Windows.Data.BindingMode.TwoWay
            };

            System.Windows.Data.BindingOperations.SetBinding(editor, LookupCollectionEditorDialog.ItemsSourceProperty, binding);

            editor.ShowDialog();
        }

        #endregion
    }
}
