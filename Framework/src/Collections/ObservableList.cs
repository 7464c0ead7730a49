using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Framework.Collections
{
    /// <summary>
    /// A list that tells when it changes; derived lists hook InsertItem and RemoveItem.
    /// </summary>
    public class ObservableList<T> : ObservableCollection<T>, IObservableList<T>
    {
        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> collection)
            : base(collection)
        {
        }
    }
}
