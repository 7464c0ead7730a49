using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Framework.Reflection;
using Framework.Reflection.Caching;

namespace Framework.Integration
{
	/// <summary>
	/// Implements IRepository with simple definitions of CRUD.
	/// </summary>
	public class Repository<T> : IRepository<T>
		where T : class, new()
	{
		#region Fields

		private readonly IUnitOfWork _UnitOfWork;

		#endregion

		#region Properties

		private IUnitOfWork UnitOfWork
		{
			get { return _UnitOfWork; }
		}

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Repository&lt;TEntity&gt;" />.
		/// </summary>
		/// <param name="unitOfWork">An abstraction over the server context which handles orchestration of state tracking.</param>
		public Repository(IUnitOfWork unitOfWork)
		{
			_UnitOfWork = unitOfWork;
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Saves or attaches an entity to the object context.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void Save(T entity)
		{
			// A tracked entity in any state goes to Update, which leaves its state as it is. Only
			// untracked entities are inserted as Added.
			if(UnitOfWork.Persistent(entity))
			{
				UnitOfWork.Update(entity);
				return;
			}

			UnitOfWork.Insert(entity);
		}

		/// <summary>
		/// Deletes the specified entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void Delete(T entity)
		{
			UnitOfWork.Delete(entity);
		}

		/// <summary>
		/// Discards previous changes to entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void Restore(T entity)
		{
			UnitOfWork.Rollback(entity);
		}

		/// <summary>
		/// Selects a single instance of type T given an input predicate.
		/// </summary>
		/// <param name="where">The where clause.</param>
		/// <returns></returns>
		public T Single(Expression<Func<T, bool>> where)
		{
			// Returns null when nothing matches and throws when more than one entity matches. The
			// unit of work must also implement IIQueryableAdapter, or the cast throws
			// InvalidCastException.
			return ((IIQueryableAdapter)UnitOfWork).AsQueryable<T>().SingleOrDefault(where);
		}

		/// <summary>
		/// Selects a single instance of type T.
		/// </summary>
		/// <returns></returns>
		public T Single()
		{
			return ((IIQueryableAdapter)UnitOfWork).AsQueryable<T>().SingleOrDefault();
		}

		/// <summary>
		/// Selects a list of T given an input predicate.
		/// </summary>
		/// <param name="where">The where clause.</param>
		/// <returns></returns>
		public IEnumerable<T> Select(Expression<Func<T, bool>> where)
		{
			// Deferred: the query runs against the current tracked keys each time it is
			// enumerated.
			return ((IIQueryableAdapter)UnitOfWork).AsQueryable<T>().Where(where);
		}

		/// <summary>
		/// Selects a list of T.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<T> Select()
		{
			// ToList goes through the set's own enumerator, so it applies the state filter. The
			// overloads above are composed through the query provider instead.
			return ((IIQueryableAdapter)UnitOfWork).AsQueryable<T>().ToList();
		}

		#endregion
	}
}
