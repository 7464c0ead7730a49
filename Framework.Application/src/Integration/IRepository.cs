/*
 * Saves, deletes and restores entities of type T, and fetches them singly or as sequences, each
 * with an optional expression predicate as filter.
 */
using System;
using System.Data.Metadata.Edm;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Framework.Integration
{
    public interface IRepository<T> where T : class
    {
        void Save(T entity);
        void Delete(T entity);
        void Restore(T entity);

        T Single(Expression<Func<T, bool>> where);
        T Single();

        IEnumerable<T> Select();
        IEnumerable<T> Select(Expression<Func<T, bool>> where);
    }
}
