using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework.Reflection;
using Framework.Reflection.Caching;

namespace Framework.Integration.InMemory
{
	/// <summary>
	/// Handles a collection of object sets
	/// </summary>
	public class InMemoryObjectContext : IEnumerable<ICommitableObjectSet>, IDisposable
	{
		#region Fields

		private readonly Dictionary<Type, ICommitableObjectSet> _ObjectSets;

		#endregion

		#region Properties

		protected Dictionary<Type, ICommitableObjectSet> ObjectSets
		{
			get { return _ObjectSets; }
		}

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InMemoryObjectContext" /> class.
		/// </summary>
		public InMemoryObjectContext()
		{
			_ObjectSets = new Dictionary<Type, ICommitableObjectSet>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Registers the set for TEntity, seeded with schema when it is not null and empty
		/// otherwise. Dictionary.Add throws if a set for TEntity is already registered.
		/// </summary>
		protected InMemoryObjectSet<TEntity> AddObjectSet<TEntity>(TEntity schema) where TEntity : class
		{
			IEnumerable<TEntity> items = (schema == null)
			                         	? Enumerable.Empty<TEntity>()
			                         	: new[] {schema};
			InMemoryObjectSet<TEntity> objectSet = new InMemoryObjectSet<TEntity>(items, OnMemberTracking);

			ObjectSets.Add(typeof (TEntity), objectSet);

			return objectSet;
		}

		/// <summary>
		/// Trackers raise this for class-typed members and for items added to child collections, so
		/// the context gains a set for each type it meets.
		/// </summary>
		protected void OnMemberTracking(object sender, MemberTrackingArgs e)
		{
			AddObjectSet(e.Type, e.Value);
		}

		/// <summary>
		/// A type that is already registered is left alone, and its value is not added to the
		/// existing set. Creating a set builds trackers that can report nested types and re-enter
		/// here. The placeholder stops the same type from being started twice.
		/// </summary>
		private void AddObjectSet(Type type, object value)
		{
			if (!ObjectSets.ContainsKey(type))
			{
				// Put a holding spot so I don't attempt to add the same type while I am in the process of adding.
				ObjectSets.Add(type, null);

				ICommitableObjectSet set;

				// A non-null value goes to the constructor that takes a single entity. Otherwise
				// the handler-only constructor gives an empty set.
				if (value != null)
				{
					Type genericObjectSetType = typeof (InMemoryObjectSet<>).MakeGenericType(type);
					set = Activator.CreateInstance(genericObjectSetType, value, new EventHandler<MemberTrackingArgs>(OnMemberTracking)) as ICommitableObjectSet;
				}
				else
				{
					Type genericObjectSetType = typeof (InMemoryObjectSet<>).MakeGenericType(type);
					set = Activator.CreateInstance(genericObjectSetType, new EventHandler<MemberTrackingArgs>(OnMemberTracking)) as ICommitableObjectSet;
				}

				ObjectSets[type] = set;
			}
		}

		/// <summary>
		/// Gets the object set.
		/// </summary>
		/// <typeparam name="TEntity">The type of the entity.</typeparam>
		/// <returns>InMemoryObjectSet&lt;TEntity&gt;.</returns>
		public InMemoryObjectSet<TEntity> GetObjectSet<TEntity>() where TEntity : class
		{
			ICommitableObjectSet objectSet;
			// Unknown types get an empty set on first request.
			if(!ObjectSets.TryGetValue(typeof(TEntity), out objectSet))
			{
				objectSet = AddObjectSet<TEntity>(null);
			}

			// The cast yields null while the type still holds its placeholder.
			return objectSet as InMemoryObjectSet<TEntity>;
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
		public IEnumerator<ICommitableObjectSet> GetEnumerator()
		{
			// Enumerating while a set is being created also yields that type's null placeholder.
			return ObjectSets.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			
		}

		#endregion
	}

	/// <summary>
	/// Simple class for initializing an InMemoryObjectContext with an initial unit
	/// </summary>
	public class CompositeObjectContext<TEntity> : InMemoryObjectContext where TEntity : class
	{
		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CompositeObjectContext&lt;TEntity&gt;" /> class.
		/// </summary>
		/// <param name="item">The item.</param>
		public CompositeObjectContext(TEntity item) : base()
		{
			// A null item still registers TEntity, with an empty set.
			AddObjectSet(item);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:CompositeObjectContext&lt;TEntity&gt;"/> class.
		/// </summary>
		public CompositeObjectContext() : this(null)
		{
		}

		#endregion
	}
}
