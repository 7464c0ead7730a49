using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Threading;

namespace Framework.Collections
{
    /// <summary>
    ///     A thread safe collection that implements both <see cref="ICollection{T}" />, <see cref="IList{T}" />,
    ///     and <see cref="INotifyCollectionChanged" />.
    /// </summary>
    /// <typeparam name="T">The type of items to store in the collection.</typeparam>
    public class ConcurrentObservableCollection<T> : IObservableList<T>
    {
        #region CollectionChanged

        /// <summary>
        ///     Occurs when the list is modified.
        /// </summary>
        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        #endregion CollectionChanged

        #region Dispatcher

        /// <summary>
        /// Captured at construction, so the collection is tied to whichever thread created it.
        /// </summary>
        private readonly Dispatcher _Dispatcher;

        /// <summary>
        ///     Gets the dispatcher on which the current list was created.
        /// </summary>
        private Dispatcher Dispatcher => _Dispatcher;

        #endregion Dispatcher

        #region Lock

        /// <summary>
        /// Reads are guarded by this lock, and writes take it too, both on the dispatcher thread
        /// and off it.
        /// </summary>
        private readonly ReaderWriterLockSlim _Lock;

        /// <summary>
        ///     Gets the lock for synchronizing access.
        /// </summary>
        private ReaderWriterLockSlim Lock => _Lock;

        #endregion Lock

        #region List

        private readonly IList<T> _List;

        /// <summary>
        ///     The list the current object wraps.
        /// </summary>
        protected IList<T> List => _List;

        #endregion List

        #region ctor(List)

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConcurrentObservableCollection{T}" /> class.
        /// </summary>
        /// <param name="list">The list the collection will be wrapped around.</param>
        protected ConcurrentObservableCollection(List<T> list)
        {
            // Creating the collection on a worker thread ties it to that thread's dispatcher,
            // which may never run queued work.
            _Dispatcher = Dispatcher.CurrentDispatcher;
            _Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            _List = list;
        }

        #endregion ctor(List)

        #region ctor(IEnumerable)

        /// <summary>
        ///     Initializes a new instance of the ConcurrentObservableCollection class that
        ///     contains elements copied from the specified collection and has sufficient
        ///     capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="collection">The collection whose elements are copied to the new list.</param>
        public ConcurrentObservableCollection(IEnumerable<T> collection)
          : this(new List<T>(collection))
        {
        }

        #endregion ctor(IEnumerable)

        #region ctor(capacity)

        /// <summary>
        ///     Initializes a new instance of the ConcurrentObservableCollection class that
        ///     is empty and has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public ConcurrentObservableCollection(int capacity)
          : this(new List<T>(capacity))
        {
        }

        #endregion ctor(capacity)

        #region ctor

        /// <summary>
        ///     Initializes a new instance of the ConcurrentObservableCollection class that
        ///     is empty and has the default initial capacity.
        /// </summary>
        public ConcurrentObservableCollection()
          : this(new List<T>())
        {
        }

        #endregion ctor

        #region InvokeIfNecessary(T, Func<T, T>)

        /// <summary>
        ///     Invokes a function with the specified parameter in the current dispatcher if needed.
        /// </summary>
        /// <param name="item">The item to pass as a parameter to the function.</param>
        /// <param name="action">The function to invoke.</param>
        /// <returns>The value returned by the function.</returns>
        private bool InvokeIfNecessary(T item, Func<T, bool> action)
        {
            // On the dispatcher thread the call runs at once and its real result is returned.
            if (Dispatcher.CheckAccess())
            {
                return action(item);
            }

            // Invoke waits for the operation to run on the dispatcher thread, so the real result
            // is returned to callers on other threads too. It runs at the priority of the queued
            // writes, so after those that came before it.
            object result = Dispatcher.Invoke(DispatcherPriority.DataBind, action, item);
            if (result != null)
            {
                return (bool)result;
            }

            return false;
        }

        #endregion InvokeIfNecessary(T, Func<T, T>)

        #region InvokeIfNecessary(T, Action<T>)

        /// <summary>
        ///     Invokes an action in the current dispatcher if needed.
        /// </summary>
        /// <param name="item">The item to pass as a parameter to the action.</param>
        /// <param name="action">The action to invoke.</param>
        private void InvokeIfNecessary(T item, Action<T> action)
        {
            if (Dispatcher.CheckAccess())
            {
                action(item);

                return;
            }

            // From other threads the change is queued at DataBind priority, and the method returns
            // before it is applied.
            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(() => action(item)));
        }

        #endregion InvokeIfNecessary(T, Action<T>)

        #region InvokeIfNecessary(Action)

        /// <summary>
        ///     Invokes an action in the current dispatcher if needed.
        /// </summary>
        /// <param name="action">The action to invoke.</param>
        private void InvokeIfNecessary(Action action)
        {
            if (Dispatcher.CheckAccess())
            {
                action();

                return;
            }

            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new System.Action(() => action()));
        }

        #endregion InvokeIfNecessary(Action)

        #region DoInsert

        /// <summary>
        ///     Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        private void DoInsert(int index, T item)
        {
            Lock.EnterWriteLock();
            try
            {
                List.Insert(index, item);
                // The event fires while the write lock is still held; the lock allows recursion, so
                // a handler can read the collection on this thread.
                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion DoInsert

        #region DoAdd

        /// <summary>
        ///     Adds an object to the end of the collection.
        /// </summary>
        /// <param name="item">The object to be added to the end of the collection.</param>
        private void DoAdd(T item)
        {
            Lock.EnterWriteLock();
            try
            {
                List.Add(item);

                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, List.Count - 1));
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion DoAdd

        #region DoRemove

        /// <summary>
        ///     Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>True if the item is successfully removed, otherwise false.</returns>
        /// <remarks>If item is not found, this method returns false.</remarks>
        private bool DoRemove(T item)
        {
            Lock.EnterWriteLock();
            try
            {
                int index = List.IndexOf(item);
                // A missing item gives false with no event raised.
                if (index == -1) return false;

                // Remove takes out the first equal item, the same one IndexOf found, so the index
                // in the event matches.
                List.Remove(item);

                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));

                return true;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion DoRemove

        #region DoClear

        /// <summary>
        ///     Removes all elements from the collection.
        /// </summary>
        private void DoClear()
        {
            Lock.EnterWriteLock();
            try
            {
                List.Clear();
                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion DoClear

        #region IndexOf

        /// <summary>
        ///     Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="item">The object to locate in the collection.</param>
        /// <returns>The index of item if found in the collection, otherwise -1.</returns>
        public int IndexOf(T item)
        {
            Lock.EnterReadLock();
            try
            {
                return List.IndexOf(item);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion IndexOf

        #region Insert

        /// <summary>
        ///     Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        public void Insert(int index, T item)
        {
            // Insert follows the same dispatch rule as InvokeIfNecessary: run at once on the owner
            // thread, otherwise queue.
            if (Dispatcher.CheckAccess())
            {
                DoInsert(index, item);

                return;
            }

            Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new System.Action(() => DoInsert(index, item)));
        }

        #endregion Insert

        #region RemoveAt

        /// <summary>
        ///     Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            // The item is read and removed by index under the lock on the dispatcher thread.
            InvokeIfNecessary(() => DoRemoveAt(index));
        }

        private void DoRemoveAt(int index)
        {
            Lock.EnterWriteLock();
            try
            {
                T item = List[index];
                List.RemoveAt(index);

                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #endregion RemoveAt

        #region this[Int32]

        /// <summary>
        ///     Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The index of the element to get or set.</param>
        /// <returns>The element at the given index.</returns>
        public T this[int index]
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return List[index];
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }

            set
            {
                // The setter runs on the dispatcher thread like the other writes and raises a
                // Replace notification, so bound views see the replacement.
                InvokeIfNecessary(() =>
                {
                    Lock.EnterWriteLock();
                    try
                    {
                        T oldItem = List[index];
                        List[index] = value;
                        if (CollectionChanged != null)
                            CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }
                });
            }
        }

        #endregion This[Int32]

        #region Add

        /// <summary>
        ///     Adds an object to the end of the collection.
        /// </summary>
        /// <param name="item">The object to be added to the end of the collection.</param>
        public void Add(T item)
        {
            InvokeIfNecessary(item, i => DoAdd(i));
        }

        #endregion Add

        #region Clear

        /// <summary>
        ///     Removes all elements from the collection.
        /// </summary>
        public void Clear()
        {
            InvokeIfNecessary(() => DoClear());
        }

        #endregion Clear

        #region Contains

        /// <summary>
        ///     Determines whether an element is in the collection.
        /// </summary>
        /// <param name="item">The object to locate in the collection.</param>
        /// <returns>True if item is found in the collection, otherwise false.</returns>
        public bool Contains(T item)
        {
            Lock.EnterReadLock();
            try
            {
                return List.Contains(item);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion Contains

        #region CopyTo

        /// <summary>
        ///     Copies the whole collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">
        ///     A one-dimensional array that is the destination of the elements copied from the current collection.
        /// </param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            Lock.EnterReadLock();
            try
            {
                List.CopyTo(array, arrayIndex);
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        #endregion CopyTo

        #region Count

        /// <summary>
        ///     Gets the number of elements in the collection.
        /// </summary>
        /// <returns>The number of elements in the collection.</returns>
        public int Count
        {
            get
            {
                Lock.EnterReadLock();
                try
                {
                    return List.Count;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        #endregion Count

        #region IsReadOnly

        /// <summary>
        ///     Gets value indicating whether collection is readonly.
        /// </summary>
        /// <value>Returns <see langword="true" /> if collection is readonly, otherwise <see langword="false" />.</value>
        public bool IsReadOnly => List.IsReadOnly;

        #endregion IsReadOnly

        #region Remove

        /// <summary>
        ///     Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>True if the item is successfully removed, otherwise false.</returns>
        /// <remarks>If item is not found, this method returns false.</remarks>
        public bool Remove(T item)
        {
            return InvokeIfNecessary(item, i => DoRemove(i));
        }

        #endregion Remove

        #region GetEnumerator

        /// <summary>
        ///     Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator{T}" /> for the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration runs over a snapshot taken under the read lock, so a change on another
            // thread during iteration does not affect it.
            Lock.EnterReadLock();
            try
            {
                return new List<T>(List).GetEnumerator();
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        /// <summary>
        ///     Gets an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator for the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion GetEnumerator
    }
}
