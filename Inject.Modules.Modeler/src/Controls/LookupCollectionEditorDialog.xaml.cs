/*
 * A modal window that edits a list in an embedded property grid and mirrors each add, remove and
 * move in that grid's item list onto the PropertyDescriptor that owns the property. The opening
 * editor binds ItemsSource after construction. The constructor copies the property's type into
 * ItemsSourceType, takes the descriptor from the item's Instance, and subscribes to the grid's
 * list changes. OK persists the grid's pending edits and then closes the window.
 */
namespace Inject.Modules.Modeler.Controls
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows;
    using Integration;

    #endregion

    public partial class LookupCollectionEditorDialog : Window
    {
        #region Public Constructors

        public LookupCollectionEditorDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that InitializeComponent has created
        /// _propertyGrid before its Items event is subscribed. Descriptor stays null when Instance
        /// is not a PropertyDescriptor, and OnCollectionChanged dereferences it.
        /// </summary>
        public LookupCollectionEditorDialog(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem) : this()
        {
            this.ItemsSourceType = propertyItem.PropertyType;
            this.Descriptor = propertyItem.Instance as PropertyDescriptor;
            this._propertyGrid.Items.CollectionChanged += this.OnCollectionChanged;
        }

        #endregion

        #region Public Fields

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                "ItemsSource",
                typeof(IList),
                typeof(LookupCollectionEditorDialog),
                new UIPropertyMetadata(null));

        public static readonly DependencyProperty ItemsSourceTypeProperty =
            DependencyProperty.Register(
                "ItemsSourceType",
                typeof(Type),
                typeof(LookupCollectionEditorDialog),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Registered as IList while the wrapper below casts to IList&lt;Type&gt;, so any stored
        /// value must implement both.
        /// </summary>
        public static readonly DependencyProperty NewItemTypesProperty =
            DependencyProperty.Register(
                "NewItemTypes",
                typeof(IList),
                typeof(LookupCollectionEditorDialog),
                new UIPropertyMetadata(null));

        #endregion

        #region Private Properties

        private PropertyDescriptor Descriptor { get; }

        #endregion

        #region Public Properties

        public IList ItemsSource
        {
            get => (IList)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        public Type ItemsSourceType
        {
            get => (Type)this.GetValue(ItemsSourceTypeProperty);
            set => this.SetValue(ItemsSourceTypeProperty, value);
        }

        public IList<Type> NewItemTypes
        {
            get => (IList<Type>)this.GetValue(NewItemTypesProperty);
            set => this.SetValue(NewItemTypesProperty, value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Grid edits are persisted before the window closes. Closing the window any other way
        /// skips PersistChanges.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this._propertyGrid.PersistChanges();
            this.Close();
        }

        /// <summary>
        /// Forwards grid list changes to the descriptor one item at a time. Items that are not a
        /// LookupDescriptor arrive there as null, and Replace and Reset actions are not forwarded.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems)
                        this.Descriptor.SetProperty(item as LookupDescriptor);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                        this.Descriptor.Remove(item as LookupDescriptor);
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Only the starting indexes are passed, one call per event. For example,
                    // dragging the third item to the top gives Move(2, 0).
                    this.Descriptor.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
            }
        }

        #endregion
    }
}
