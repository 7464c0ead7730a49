/*
 * Tracks changes to an entity through IRevertibleChangeTracking's accept and reject operations,
 * exposes its EntityState as read-write, and is disposable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Linq.Expressions;
using System.Data.Metadata.Edm;

namespace Framework.Integration
{
    public interface IObjectChangeTracking<TEntity> : IRevertibleChangeTracking, IDisposable
        where TEntity : class
    {
        EntityState State { get; set; }
    }
}
