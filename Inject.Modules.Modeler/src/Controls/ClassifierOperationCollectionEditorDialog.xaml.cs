/*
 * Modal window that edits the operations of a ClassifierDescriptor through _propertyGrid. Each
 * change to the grid's Items collection is replayed on that descriptor. The PropertyItem
 * constructor offers AggregationDescriptor and UnpivotDescriptor as the types of new items,
 * captures the descriptor and subscribes to Items changes. Adds call SetFrom, removals call
 * Remove, and moves call MoveOperation. The OK button persists the grid's changes before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;

using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Modeler.Controls
{
	public partial class ClassifierOperationCollectionEditorDialog : Window
	{
		#region Statics
		#region ItemsSource
		/// <summary>
		/// Null by default. The opening editor binds it to the property's Value, OneWay for a
		/// read-only property and TwoWay otherwise.
		/// </summary>
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(ClassifierOperationCollectionEditorDialog),
																																																new UIPropertyMetadata(null));

		public IList ItemsSource { get { return (IList)GetValue(ClassifierOperationCollectionEditorDialog.ItemsSourceProperty); } set { SetValue(ClassifierOperationCollectionEditorDialog.ItemsSourceProperty, value); } }
		#endregion // ItemsSource

		#region ItemsSourceType
		public static readonly DependencyProperty ItemsSourceTypeProperty = DependencyProperty.Register("ItemsSourceType", typeof(Type), typeof(ClassifierOperationCollectionEditorDialog),
																																																				new UIPropertyMetadata(null));

		public Type ItemsSourceType { get { return (Type)GetValue(ClassifierOperationCollectionEditorDialog.ItemsSourceTypeProperty); } set { SetValue(ClassifierOperationCollectionEditorDialog.ItemsSourceTypeProperty, value); } }
		#endregion // ItemsSourceType

		#region NewItemTypes
		public static readonly DependencyProperty NewItemTypesProperty = DependencyProperty.Register("NewItemTypes", typeof(IList), typeof(ClassifierOperationCollectionEditorDialog),
																																																	 new UIPropertyMetadata(null));

		public IList<Type> NewItemTypes { get { return (IList<Type>)GetValue(ClassifierOperationCollectionEditorDialog.NewItemTypesProperty); } set { SetValue(ClassifierOperationCollectionEditorDialog.NewItemTypesProperty, value); } }
		#endregion // NewItemTypes

		#endregion // Statics

		#region Fields

		/// <summary>
		/// Assigned only in the PropertyItem constructor. It is the single descriptor every
		/// forwarded change is applied to.
		/// </summary>
		private readonly ClassifierDescriptor _Descriptor;

		#endregion // Fields

		#region Properties

		private ClassifierDescriptor Descriptor
		{
			get { return this._Descriptor; }
		}

		#endregion // Properties

		#region Construction
		public ClassifierOperationCollectionEditorDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only this constructor sets NewItemTypes, _Descriptor and the change handler. This
		/// constructor sets no ItemsSourceType, unlike the sibling dialogs.
		/// </summary>
		public ClassifierOperationCollectionEditorDialog(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
			: this()
		{
			// Exactly two types are offered for new items, in this order.
			this.NewItemTypes = new List<Type>(new Type[] { typeof(AggregationDescriptor), typeof(UnpivotDescriptor) });
			this._Descriptor = propertyItem.Instance as ClassifierDescriptor;

			this._propertyGrid.Items.CollectionChanged += this.OnCollectionChanged;
		}
		#endregion // Construction

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// PersistChanges runs before Close, while the window is still open.
			this._propertyGrid.PersistChanges();

			this.Close();
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Replace and Reset actions match no case and leave the descriptor untouched. Items
			// that are not ClassifierOperationDescriptor are passed as null by the as cast.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					{
						foreach (object _NewItem in e.NewItems)
						{
							this.Descriptor.SetFrom(_NewItem as ClassifierOperationDescriptor);
						}
					} break;
				case NotifyCollectionChangedAction.Remove:
					{
						foreach (object _OldItem in e.OldItems)
						{
							this.Descriptor.Remove(_OldItem as ClassifierOperationDescriptor);
						}
					} break;
				case NotifyCollectionChangedAction.Move:
					{
						// Reorders go to MoveOperation rather than Move, with only the start
						// indices. For example, moving the operation at index 1 to index 4 calls
						// MoveOperation(1, 4).
						this.Descriptor.MoveOperation(e.OldStartingIndex, e.NewStartingIndex);
					} break;
			}
		}
	}
}
