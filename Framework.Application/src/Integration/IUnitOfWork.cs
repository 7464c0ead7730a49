/*
 * Groups entity creation, insert, update and delete under one Commit, adds a per-entity Rollback
 * and a Persistent check, and inherits LINQ query access and disposal.
 */
using System;

namespace Framework.Integration
{
    public interface IUnitOfWork : IIQueryableAdapter, IDisposable
    {
        T Create<T>() where T : class, new();

        bool Persistent<T>(T entity) where T : class;

        void Insert<T>(T entity) where T : class;
        void Update<T>(T entity) where T : class;
        void Delete<T>(T entity) where T : class;

        void Commit();
        void Rollback<T>(T entity) where T : class;
    }
}
