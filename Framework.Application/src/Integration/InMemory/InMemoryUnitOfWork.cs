using System;
using System.Linq;
using System.Data;

namespace Framework.Integration.InMemory
{
	/// <summary>
	/// Implements a simple IUnitOfWork to operate in memory.
	/// </summary>
	public class InMemoryUnitOfWork<TContext> : SingletonAdapter<TContext>, IUnitOfWork, IIQueryableAdapter
		where TContext : InMemoryObjectContext
	{
		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InMemoryUnitOfWork&lt;TContext&gt;" /> class.
		/// </summary>
		protected InMemoryUnitOfWork(ISingletonContainer locator)
			: base(locator)
		{
		}

		protected InMemoryUnitOfWork(IDisposable<TContext> reference)
			: base(null, reference)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates an instance of entity T.
		/// </summary>
		/// <typeparam name="TEntity"></typeparam>
		/// <returns></returns>
		public TEntity Create<TEntity>() where TEntity : class, new()
		{
			// Only constructs the entity. It is not tracked until Insert or Update.
			return new TEntity();
		}

		/// <summary>
		/// Gets whether or not an entity has been persisted within this unit of work.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <param name="entity">The entity.</param>
		/// <returns></returns>
		public bool Persistent<TEntity>(TEntity entity) where TEntity : class
		{
			EntityState state;
			// True for any tracked entity in any state, including Deleted or Detached ones still
			// waiting for Commit.
			if(GetObjectSet<TEntity>().TryGetEntityState(entity, out state))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Insert an entity.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <param name="entity">The entity.</param>
		public void Insert<TEntity>(TEntity entity) where TEntity : class
		{
			// An entity that is already tracked keeps its current state.
			GetObjectSet<TEntity>().AddObject(entity);
		}

		/// <summary>
		/// Perform an update on an entity or attach one to the context.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <param name="entity">The entity.</param>
		public void Update<TEntity>(TEntity entity) where TEntity : class
		{
			// Only registers untracked entities, as Unchanged. The Modified state comes from the
			// entity's own change notifications, not from this call.
			GetObjectSet<TEntity>().Attach(entity);
		}

		/// <summary>
		/// Deletes the specified entity of type TEntiy.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <param name="entity">The entity.</param>
		public void Delete<TEntity>(TEntity entity) where TEntity : class
		{
			GetObjectSet<TEntity>().DeleteObject(entity);
		}

		/// <summary>
		/// Discard changes wile within unit of work.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <param name="entity">The entity.</param>
		public void Rollback<TEntity>(TEntity entity) where TEntity : class
		{
			// Reverts tracked property values and list edits, then sets the state to Unchanged,
			// even for an entity that was Added or Deleted.
			GetObjectSet<TEntity>().DiscardChanges(entity);
		}

		/// <summary>
		/// Commit changes.
		/// </summary>
		public void Commit()
		{
			TContext context = Context;
			// Covers every set in the context, including those created for nested types. Deleted
			// and Detached entities are dropped and all others become Unchanged.
			foreach (ICommitableObjectSet objectSet in context)
			{
				objectSet.AcceptChanges();
			}
		}

		/// <summary>
		/// Returns the queryable interface for supporting in-memory queries.
		/// </summary>
		/// <typeparam name="TEntity"></typeparam>
		/// <returns></returns>
		public IQueryable<TEntity> AsQueryable<TEntity>() where TEntity : class
		{
			// Sets are created on demand, so querying a type never seen before gives an empty
			// result instead of failing.
			return GetObjectSet<TEntity>();
		}

		/// <summary>
		/// Gets the object set.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <returns></returns>
		protected virtual InMemoryObjectSet<TEntity> GetObjectSet<TEntity>() where TEntity : class
		{
			TContext context = Context;
			return context.GetObjectSet<TEntity>();
		}

		#endregion
	}
}
