using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Integration.InMemory
{
	/// <summary>
	/// Creates a simple class to track changes for a particular type.
	/// </summary>
	/// <typeparam name="TEntity">The type of the entity.</typeparam>
	public class InMemoryObjectSet<TEntity> : ICommitableObjectSet, IObjectSet<TEntity>
		where TEntity : class
	{
		#region Fields

		private readonly Func<TEntity, EntityState, IObjectChangeTracking<TEntity>> _FactoryDelegate;
		/// <summary>
		/// Entities are keyed by themselves, so lookups go through their Equals and GetHashCode.
		/// Two entities that compare equal share one tracker.
		/// </summary>
		private readonly Dictionary<TEntity, IObjectChangeTracking<TEntity>> _Trackers;

		#endregion

		#region Properties

		protected Func<TEntity, EntityState, IObjectChangeTracking<TEntity>> FactoryDelegate
		{
			get { return _FactoryDelegate; }
		}

		private Dictionary<TEntity, IObjectChangeTracking<TEntity>> Trackers
		{
			get { return _Trackers; }
		}

		/// <summary>
		/// Expression and Provider come from all tracked keys in every state. Queries composed
		/// through IQueryable therefore are not filtered by state, unlike GetEnumerator. A new
		/// wrapper is built on each access, so it always sees the current keys.
		/// </summary>
		private IQueryable<TEntity> ObjectSet
		{
			get {
				IEnumerable<TEntity> trackers = Trackers.Keys;
				
				IQueryable<TEntity> queryable = trackers.AsQueryable();

				return queryable;
			}
		}

		#endregion

		#region Constructors & Destructors

		public InMemoryObjectSet(EventHandler<MemberTrackingArgs> memberTracking)
		{
			_Trackers = new Dictionary<TEntity, IObjectChangeTracking<TEntity>>();
			// Every tracker made by this set forwards member tracking to the same handler. This is
			// how nested types get their own sets.
			_FactoryDelegate = (e, s) => new ObjectChangeTracking<TEntity>(e, s, memberTracking);
		}

		public InMemoryObjectSet(IEnumerable<TEntity> entities, EventHandler<MemberTrackingArgs> memberTracking)
			: this(memberTracking)
		{
			AddRange(entities);
		}

		/// <summary>
		/// If entity is not a TEntity, the cast gives null and Dictionary.Add throws
		/// ArgumentNullException.
		/// </summary>
		public InMemoryObjectSet(object entity, EventHandler<MemberTrackingArgs> memberTracking)
			: this(new[] {entity as TEntity}, memberTracking)
		{
		}

		private void AddRange(IEnumerable<TEntity> entities)
		{
			if (entities != null)
			{
				foreach (TEntity entity in entities)
				{
					// Seeded entities start as Unchanged. A duplicate entity in the input throws
					// from Dictionary.Add.
					Trackers.Add(entity, FactoryDelegate(entity, EntityState.Unchanged));
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Tries to get the entity state.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <param name="state">The state.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		public bool TryGetEntityState(TEntity entity, out EntityState state)
		{
			IObjectChangeTracking<TEntity> tracker;
			if(Trackers.TryGetValue(entity, out tracker))
			{
				state = tracker.State;
				return true;
			}

			// Untracked entities report Detached and false. A tracked entity whose state is
			// Detached still returns true.
			state = EntityState.Detached;
			return false;
		}

		/// <summary>
		/// Discards the changes to entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void DiscardChanges(TEntity entity)
		{
			IObjectChangeTracking<TEntity> tracker;
			if(Trackers.TryGetValue(entity, out tracker))
			{
				// Untracked entities are ignored.
				tracker.RejectChanges();
			}
		}

		/// <summary>
		/// Accepts the changes.
		/// </summary>
		public void AcceptChanges()
		{
			// Removal waits until after the loop, because a Dictionary cannot be changed while it
			// is being enumerated.
			List<TEntity> toRemove = new List<TEntity>();

			foreach (KeyValuePair<TEntity, IObjectChangeTracking<TEntity>> entry in Trackers)
			{
				IObjectChangeTracking<TEntity> tracker = entry.Value;
				if(tracker.State == EntityState.Deleted || tracker.State == EntityState.Detached)
				{
					toRemove.Add(entry.Key);
				}
				else
				{
					if (tracker.State != EntityState.Unchanged)
					{
						tracker.AcceptChanges();
					}
				}
			}

			foreach (TEntity entity in toRemove)
			{
				// Disposing unhooks the tracker from the entity and its lists before the entry is
				// dropped.
				Trackers[entity].Dispose();
				Trackers.Remove(entity);
			}
		}

		/// <summary>
		/// Adds the entity as an insert.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void AddObject(TEntity entity)
		{
			// An entity that is already tracked keeps its current state, and the call has no
			// effect.
			TryToInsert(entity, EntityState.Added);
		}

		/// <summary>
		/// Attaches the entity to the repository.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void Attach(TEntity entity)
		{
			// Has no effect on an entity that is already tracked. Only new entities are
			// registered, as Unchanged.
			TryToInsert(entity, EntityState.Unchanged);
		}

		/// <summary>
		/// Deletes the entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void DeleteObject(TEntity entity)
		{
			TryToDelete(entity, EntityState.Deleted);
		}

		/// <summary>
		/// Detaches the entity from the repository.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public void Detach(TEntity entity)
		{
			TryToDelete(entity, EntityState.Detached);
		}

		#region IQueryable Implementation

		Type IQueryable.ElementType
		{
			get { return ObjectSet.ElementType; }
		}

		Expression IQueryable.Expression
		{
			get { return ObjectSet.Expression; }
		}

		IQueryProvider IQueryable.Provider
		{
			get { return ObjectSet.Provider; }
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
		public IEnumerator<TEntity> GetEnumerator()
		{
			// Yields only Unchanged, Modified and Deleted entries. Added and Detached entries are
			// left out.
			return Trackers
				.Where(entry => EntityStateHelper.IsInSet(entry.Value.State))
				.Select(entry => entry.Key)
				.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Helper Methods

		private bool TryToInsert(TEntity entity, EntityState state)
		{
			IObjectChangeTracking<TEntity> tracker;
			if (!Trackers.TryGetValue(entity, out tracker))
			{
				Trackers.Add(entity, FactoryDelegate(entity, state));

				return true;
			}
			else
			{
				return false;
			}
		}

		private bool TryToDelete(TEntity entity, EntityState state)
		{
			IObjectChangeTracking<TEntity> tracker;
			// Untracked entities are ignored and give false.
			if(Trackers.TryGetValue(entity, out tracker))
			{
				EntityState trackerState = tracker.State;
				if(trackerState != EntityState.Deleted || trackerState == EntityState.Detached)
				{
					tracker.State = state;
					return true;
				}
			}

			return false;
		}
		#endregion

		#region EntityState Methods

		internal sealed class EntityStateHelper
		{
			public static bool IsInSet(EntityState state)
			{
				switch (state)
				{
					case EntityState.Unchanged:
					case EntityState.Modified:
						return true;
					case EntityState.Deleted:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion
		
		#endregion
	}
}
