/*
 * Creates an indexer value that reads the entry at a Guid index from an item iterator. When
 * TResult equals the stored type it returns a plain indexer, and otherwise it builds a typed
 * indexer by reflection.
 */
using System;

using Framework;
using Framework.Application.Data;
using Framework.Expressions;

namespace Inject.Runtime
{
    public sealed class IndexerValueFactory
    {
        public static IndexerValue<TResult, object, Guid> Create<TResult>(IItemIterator enumerator, Type type, Guid index)
        {
            if (typeof(TResult) == type)
            {
                return new IndexerValue<TResult, Guid>(enumerator, index);
            }
            else
            {
                Type indexerType = typeof(TypedIndexerValue<,,>).MakeGenericType(typeof(TResult), type, typeof(Guid));
                // Because of the as cast, a created instance of the wrong type yields null instead
                // of an exception.
                return Activator.CreateInstance(indexerType, enumerator, index) as IndexerValue<TResult, object, Guid>;
            }
        }
    }
}
