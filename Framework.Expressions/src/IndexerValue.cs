/*
 * Treats one slot of an indexable object, addressed by a fixed index, as both a readable
 * expression and a writable variable. The indexable object is either given directly or produced by
 * a delegate on first use and then kept. Subclasses decide how the slot is read and written;
 * StringIndexerValue reads the slot as text and stores strings into it.
 */
using System;

namespace Framework.Expressions
{
    public abstract class IndexerValue<TResult, TObject, TIndex> : Expression<TResult>, IVariable<TResult>
    {
        private readonly Func<IIndexable<TObject, TIndex>> _IndexerDelegate;
        private IIndexable<TObject, TIndex> _Indexer;
        private readonly TIndex _Index;

        protected IIndexable<TObject, TIndex> Indexer
        {
            get
            {
                // A delegate that returns null is called again on the next access; with neither a
                // delegate nor an object, Indexer stays null.
                if (_Indexer == null && _IndexerDelegate != null)
                {
                    _Indexer = _IndexerDelegate();
                }
                return _Indexer;
            }
        }

        protected TIndex Index
        {
            get { return _Index; }
        }

        public IndexerValue(Func<IIndexable<TObject, TIndex>> indexerDelegate, TIndex index)
        {
            _IndexerDelegate = indexerDelegate;
            _Index = index;
        }

        public IndexerValue(IIndexable<TObject, TIndex> indexer, TIndex index)
        {
            _Indexer = indexer;
            _Index = index;
        }

        public abstract void SetValue(TResult value);
    }

    public class StringIndexerValue<TIndex> : IndexerValue<String, Object, TIndex>
    {
        public override String Value
        {
            get
            {
                var o = Indexer[Index];
                // A null slot reads as null; otherwise ToString gives its text, so a stored 42
                // reads as "42".
                return o == null ? null : o.ToString();
            }
        }

        public StringIndexerValue(Func<IIndexable<Object, TIndex>> indexerDelegate, TIndex index)
            : base(indexerDelegate, index)
        {
        }

        public StringIndexerValue(IIndexable<Object, TIndex> indexer, TIndex index)
            : base(indexer, index)
        {
        }

        public override void SetValue(String value)
        {
            Indexer[Index] = value;
        }
    }
}
