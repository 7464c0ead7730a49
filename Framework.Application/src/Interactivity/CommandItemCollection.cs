/*
 * Holds an ordered list of command items for binding, with one optional selected item, and raises
 * a collection-change event on each add, insert, remove and non-empty clear. The selection is kept
 * in step with each item's Selected flag: setting SelectedItem turns the old item's flag off and
 * the new one's on before PropertyChanged fires. Items can be looked up by position or by their
 * Text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Framework.Interactivity
{
	public class CommandItemCollection<T> : ObservableObject, INotifyCollectionChanged, ICommandItemCollection<T>
	{
		#region Items

		/// <summary>
		/// Backing list. Insert, Remove(int) and the int indexer use it directly because
		/// ICollection has no positional members.
		/// </summary>
		private readonly List<ICommandItem<T>> _Items;
		protected ICollection<ICommandItem<T>> Items
		{
			get { return this._Items; }
		}

		#endregion

		#region SelectedItem

		private ICommandItem<T> _SelectedItem;
		public ICommandItem<T> SelectedItem
		{
			get { return this._SelectedItem; }
			set
			{
				// This is a reference comparison, so assigning the current item again raises
				// nothing. Removing or clearing items leaves SelectedItem as it was.
				if(this._SelectedItem != value)
				{
					if(this._SelectedItem!=null)
						this._SelectedItem.Selected = false;
					this._SelectedItem = value;
					if(this._SelectedItem!=null)
						this._SelectedItem.Selected = true;
					this.RaisePropertyChanged(() => this.SelectedItem);
				}
			}
		}

		#endregion

		#region Constructors

		public CommandItemCollection()
		{
			this._Items = new List<ICommandItem<T>>();
		}

		#endregion

		public virtual event NotifyCollectionChangedEventHandler CollectionChanged;

		protected void RaiseCollectionChanged(NotifyCollectionChangedAction action, ICommandItem<T> command, int index)
		{
			var handler = this.CollectionChanged;
			if(handler!=null)
				handler(this, new NotifyCollectionChangedEventArgs(action, command, index));
		}

		protected void RaiseCollectionChanged(NotifyCollectionChangedAction action, ICommandItem<T> command)
		{
			var handler = this.CollectionChanged;
			if(handler!=null)
				handler(this, new NotifyCollectionChangedEventArgs(action, command));
		}

		protected void RaiseCollectionReset()
		{
			var handler = this.CollectionChanged;
			if(handler!=null)
				handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public void Add(ICommandItem<T> command)
		{
			this.Items.Add(command);
			// The event carries no position (index -1), even though the item went to the end of
			// the list.
			this.RaiseCollectionChanged(NotifyCollectionChangedAction.Add, command);
		}

		public bool Remove(ICommandItem<T> command)
		{
			if(this.Items.Remove(command))
			{
				this.RaiseCollectionChanged(NotifyCollectionChangedAction.Remove, command);
				return true;
			}
			return false;
		}

		public bool Contains(ICommandItem<T> command)
		{
			return this.Items.Contains(command);
		}

		public void Clear()
		{
			// An empty collection raises no Reset event.
			if(this.Items.Count>0)
			{
				this.Items.Clear();
				this.RaiseCollectionReset();
			}
		}

		public int Count
		{
			get { return this.Items.Count; }
		}

		public bool IsReadOnly
		{
			get { return this.Items.IsReadOnly; }
		}

		public void CopyTo(ICommandItem<T>[] array, int arrayIndex)
		{
			this.Items.CopyTo(array, arrayIndex);
		}

		public System.Collections.Generic.IEnumerator<ICommandItem<T>> GetEnumerator()
		{
			return this.Items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.Items.GetEnumerator();
		}

		public void Insert(int index, ICommandItem<T> command)
		{
			this._Items.Insert(index, command);
			// Unlike Add, this event carries the position; for example, Insert(2, x) reports x at
			// index 2.
			this.RaiseCollectionChanged(NotifyCollectionChangedAction.Add, command, index);
		}

		public void Remove(int index)
		{
			// The item is read before removal so that the Remove event can carry it along with its
			// old index.
			var item = this._Items[index];
			this._Items.RemoveAt(index);
			this.RaiseCollectionChanged(NotifyCollectionChangedAction.Remove, item, index);
		}

		public ICommandItem<T> this[int index]
		{
			get
			{
				if(index < 0 || index >= this.Items.Count)
					throw new ArgumentOutOfRangeException();
				return this._Items[index];
			}
		}

		public ICommandItem<T> this[string text]
		{
			get
			{
				// Null entries are skipped. SingleOrDefault throws InvalidOperationException if
				// two items share the text, and a missing text also ends in
				// InvalidOperationException.
				var item = this.Items.Where(c => c != null && c.Text == text)
					.SingleOrDefault();
				if(item == null)
					throw new InvalidOperationException("Command not found");
				return item;
			}
		}
	}
}
