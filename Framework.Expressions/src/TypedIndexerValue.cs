/*
 * Two indexer-backed variables over slots that hold objects. TypedIndexerValue reads a slot as
 * TObject and turns it into TResult with a converter from ValueConverterFactory, while the
 * two-parameter IndexerValue only casts the slot to TResult. Both write the TResult value into the
 * slot unchanged.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using Framework.Converters;

namespace Framework.Expressions
{
    public class TypedIndexerValue<TResult, TObject, TIndex> : IndexerValue<TResult, Object, TIndex>
    {
        private readonly IValueConverter<TObject, TResult> _Converter;

        private IValueConverter<TObject, TResult> Converter
        {
            get { return _Converter; }
        }

        public TypedIndexerValue(Func<IIndexable<Object, TIndex>> indexerDelegate, TIndex index)
            : base(indexerDelegate, index)
        {
            // Each instance gets one converter, chosen by the TObject and TResult pair.
            _Converter = ValueConverterFactory.Create<TObject, TResult>();
        }

        public TypedIndexerValue(IIndexable<Object, TIndex> indexer, TIndex index)
            : base(indexer, index)
        {
            _Converter = ValueConverterFactory.Create<TObject, TResult>();
        }

        public override TResult Value
        {
            // The slot content must cast to TObject, and an empty slot throws when TObject is a
            // value type. The converter gets no parameter and the current culture.
            get { return Converter.Convert((TObject)Indexer[Index], null, CultureInfo.CurrentCulture); }
        }

        public override void SetValue(TResult value)
        {
            // The value is not converted back, so a later read casts this TResult to TObject.
            Indexer[Index] = value;
        }
    }

    public class IndexerValue<TResult, TIndex> : IndexerValue<TResult,Object,TIndex>
    {
        public IndexerValue(Func<IIndexable<Object, TIndex>> indexerDelegate, TIndex index)
            : base(indexerDelegate, index)
        {
        }

        public IndexerValue(IIndexable<Object, TIndex> indexer, TIndex index)
            : base(indexer, index)
        {
        }

        public override TResult Value
        {
            get { return (TResult)Indexer[Index]; }
        }

        public override void SetValue(TResult value)
        {
            Indexer[Index] = value;
        }
    }
}
