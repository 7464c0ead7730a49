/*
 * Modal window that edits the references of an AssociationDescriptor through _propertyGrid. Each
 * change to the grid's Items collection is replayed on that descriptor. The PropertyItem
 * constructor captures the property type and the descriptor, then subscribes to Items changes.
 * Adds call SetAssociation, removals call Remove, and moves call Move. The OK button calls
 * PersistChanges on the grid before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;

using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Modeler.Controls
{
	public partial class ReferenceCollectionEditorDialog : Window
	{
		#region Statics
		#region ItemsSource
		/// <summary>
		/// Defaults to null. The opening editor binds it to the property's Value, with the binding
		/// mode chosen by whether the property is read-only.
		/// </summary>
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(ReferenceCollectionEditorDialog),
																																																new UIPropertyMetadata(null));

		public IList ItemsSource { get { return (IList)GetValue(ReferenceCollectionEditorDialog.ItemsSourceProperty); } set { SetValue(ReferenceCollectionEditorDialog.ItemsSourceProperty, value); } }
		#endregion // ItemsSource

		#region ItemsSourceType
		public static readonly DependencyProperty ItemsSourceTypeProperty = DependencyProperty.Register("ItemsSourceType", typeof(Type), typeof(ReferenceCollectionEditorDialog),
																																																				new UIPropertyMetadata(null));

		public Type ItemsSourceType { get { return (Type)GetValue(ReferenceCollectionEditorDialog.ItemsSourceTypeProperty); } set { SetValue(ReferenceCollectionEditorDialog.ItemsSourceTypeProperty, value); } }
		#endregion // ItemsSourceType

		#region NewItemTypes
		public static readonly DependencyProperty NewItemTypesProperty = DependencyProperty.Register("NewItemTypes", typeof(IList), typeof(ReferenceCollectionEditorDialog),
																																																	 new UIPropertyMetadata(null));

		public IList<Type> NewItemTypes { get { return (IList<Type>)GetValue(ReferenceCollectionEditorDialog.NewItemTypesProperty); } set { SetValue(ReferenceCollectionEditorDialog.NewItemTypesProperty, value); } }
		#endregion // NewItemTypes

		#endregion // Statics

		#region Fields

		/// <summary>
		/// Set only in the PropertyItem constructor. All forwarded changes go to this one
		/// descriptor.
		/// </summary>
		private readonly AssociationDescriptor _Descriptor;

		#endregion // Fields

		#region Properties

		private AssociationDescriptor Descriptor
		{
			get { return this._Descriptor; }
		}

		#endregion // Properties

		#region Construction
		public ReferenceCollectionEditorDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only this constructor assigns _Descriptor and subscribes OnCollectionChanged. The
		/// parameterless constructor leaves both undone.
		/// </summary>
		public ReferenceCollectionEditorDialog(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
			: this()
		{
			this.ItemsSourceType = propertyItem.PropertyType;
			this._Descriptor = propertyItem.Instance as AssociationDescriptor;

			this._propertyGrid.Items.CollectionChanged += this.OnCollectionChanged;
		}
		#endregion // Construction

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// Changes are persisted before Close, while the window is still open.
			this._propertyGrid.PersistChanges();

			this.Close();
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Replace and Reset actions hit no case and change nothing. Items that are not
			// ReferenceDescriptor reach the descriptor as null through the as cast.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					{
						foreach (object _NewItem in e.NewItems)
						{
							this.Descriptor.SetAssociation(_NewItem as ReferenceDescriptor);
						}
					} break;
				case NotifyCollectionChangedAction.Remove:
					{
						foreach (object _OldItem in e.OldItems)
						{
							this.Descriptor.Remove(_OldItem as ReferenceDescriptor);
						}
					} break;
				case NotifyCollectionChangedAction.Move:
					{
						// Only starting indices are forwarded. For example, moving the reference
						// at index 0 to index 2 calls Move(0, 2).
						this.Descriptor.Move(e.OldStartingIndex, e.NewStartingIndex);
					} break;
			}
		}
	}
}
