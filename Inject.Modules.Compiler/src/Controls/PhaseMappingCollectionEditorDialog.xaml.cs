/*
 * Modal dialog that edits a list of phase mappings and mirrors each edit onto the activity
 * descriptor that owns the property. The constructor that takes a property item records the
 * property type and the owning instance, then subscribes to the _propertyGrid control's item
 * collection. ItemsSource is bound from outside by PhaseMappingCollectionEditor. Adds, moves and
 * removes are forwarded to the descriptor as they happen, while OK persists the control's changes
 * and closes the dialog.
 */
using Inject.Modules.Compiler.Integration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Inject.Modules.Compiler.Controls
{
    public partial class PhaseMappingCollectionEditorDialog : Window
    {
        #region Fields
        private readonly IDataActivityDescriptor _Descriptor;
        #endregion
        #region Dependency Properties
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(PhaseMappingCollectionEditorDialog), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ItemsSourceTypeProperty = DependencyProperty.Register("ItemsSourceType", typeof(Type), typeof(PhaseMappingCollectionEditorDialog), new UIPropertyMetadata(null));
        public static readonly DependencyProperty NewItemTypesProperty = DependencyProperty.Register("NewItemTypes", typeof(IList), typeof(PhaseMappingCollectionEditorDialog), new UIPropertyMetadata(null));
        #endregion
        #region Properties
        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public Type ItemsSourceType
        {
            get { return (Type)GetValue(ItemsSourceTypeProperty); }
            set { SetValue(ItemsSourceTypeProperty, value); }
        }
        public IList<Type> NewItemTypes
        {
            get { return (IList<Type>)GetValue(NewItemTypesProperty); }
            set { SetValue(NewItemTypesProperty, value); }
        }
        private IDataActivityDescriptor Descriptor
        {
            get { return _Descriptor; }
        }
        #endregion
        #region Constructors
        public PhaseMappingCollectionEditorDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only this constructor wires up descriptor updates; the parameterless one leaves the
        /// dialog with no descriptor and no subscription.
        /// </summary>
        public PhaseMappingCollectionEditorDialog(PropertyItem propertyItem)
            : this()
        {
            ItemsSourceType = propertyItem.PropertyType;
            // The as-cast yields null when the owning instance is not an IDataActivityDescriptor,
            // and the collection handler then has no descriptor to call.
            _Descriptor = propertyItem.Instance as IDataActivityDescriptor;
            _propertyGrid.Items.CollectionChanged += OnCollectionChanged;
        }
        #endregion
        #region Event Handlers
        private void OkButton_Click(Object sender, RoutedEventArgs e)
        {
            // Changes are persisted only here, so closing the window any other way does not run
            // this call.
            _propertyGrid.PersistChanges();
            Close();
        }
        private void OnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // Replace and Reset actions match no case and are ignored; only add, move and remove
            // reach the descriptor.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Items that are not PhaseMappingDescriptor instances are skipped, and each
                    // new mapping is passed to SetPhase and then to SetSpecification.
                    foreach (var item in e.NewItems.OfType<PhaseMappingDescriptor>())
                    { 
                        Descriptor.SetPhase(item);
                        Descriptor.SetSpecification(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Forwards the old and new positions; for example, moving the first item to
                    // third place passes 0 and 2.
                    Descriptor.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems.OfType<PhaseMappingDescriptor>())
                        Descriptor.Remove(item);
                    break;
            }
        }
        #endregion
    }
}
