using System;
using System.Linq;
using Framework.Application.Data;

namespace Inject.Runtime
{
    /// <summary>
    /// Walks the items of a set one at a time; the indexer reads and writes the item being
    /// visited.
    /// </summary>
    public sealed class ItemIterator : IItemIterator
    {
        private readonly IItemSet _Set;
        private IItem _Current;

        public event Action<IItem> Next;

        public ItemIterator(IItemSet set)
        {
            _Set = set;
        }

        public object this[Guid index]
        {
            get { return _Current[index]; }
            set { _Current[index] = value; }
        }

        public void Iterate()
        {
            foreach (var item in _Set.ToList())
            {
                _Current = item;
                if (Next != null)
                    Next(item);
            }
            _Current = null;
        }

        public void Dispose()
        {
            Next = null;
        }
    }
}
