/*
 * Tracks edits to one entity. It snapshots the entity's property values at construction, then
 * listens to the entity's PropertyChanged and to the CollectionChanged of its list properties, and
 * marks itself Modified when either fires. AcceptChanges makes the current values the new baseline
 * and clears pending list edits. RejectChanges writes the baseline back, undoes list additions and
 * removals, and then accepts. While handlers are subscribed, class types found on members and
 * items added to lists are reported through MemberTracking, so the owner can start tracking them
 * too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using Framework.Reflection;
using Framework.Reflection.Caching;

namespace Framework.Integration.InMemory
{
	public class ObjectChangeTracking<TEntity> : ObservableObject, IObjectChangeTracking<TEntity>
		where TEntity : class
	{
		#region Fields

		/// <summary>
		/// Current tracking state. The constructor sets it, and later changes go through State so
		/// listeners are notified.
		/// </summary>
		private EntityState _State;
		private readonly IClass _Class;
		private readonly TEntity _Entity;
		/// <summary>
		/// Names of properties that raised PropertyChanged since the last accept. Only these get a
		/// new baseline on accept or are restored on reject.
		/// </summary>
		private readonly HashSet<string> _ChangedValues;
		private readonly HashSet<System.Collections.Specialized.INotifyCollectionChanged> _TrackedCollections;
		/// <summary>
		/// Baseline value for each property name. It stays empty when the entity does not implement
		/// INotifyPropertyChanged, so a reject then restores nothing.
		/// </summary>
		private readonly Dictionary<string, object> _OriginalValues;
		/// <summary>
		/// Items added to each observed list since the last accept, keyed by the list instance that
		/// raised the event.
		/// </summary>
		private readonly Dictionary<object, List<object>> _AddedToMembers;
		/// <summary>
		/// Items removed from each observed list since the last accept, keyed by the list instance
		/// that raised the event.
		/// </summary>
		private readonly Dictionary<object, List<object>> _RemoveFromMembers;
		private EventHandler<MemberTrackingArgs> MemberTracking;

		#endregion

		#region Properties

		public EntityState State
		{
			get { return _State; }
			set
			{
				// Assigning the current value does nothing, so repeated edits raise only one
				// notification.
				if(_State != value)
				{
					_State = value;
					RaisePropertyChanged(() => State);
				}
			}
		}

		protected IClass Class
		{
			get { return _Class; }
		}

		private TEntity Entity
		{
			get { return _Entity; }
		}

		private HashSet<string> ChangedValues
		{
			get { return _ChangedValues; }
		}

		private HashSet<System.Collections.Specialized.INotifyCollectionChanged> TrackedCollections
		{
			get { return _TrackedCollections; }
		}

		private Dictionary<string, object> OriginalValues
		{
			get { return _OriginalValues; }
		}

		private Dictionary<object, List<object>> AddedToMembers
		{
			get { return _AddedToMembers; }
		}

		private Dictionary<object, List<object>> RemoveFromMembers
		{
			get { return _RemoveFromMembers; }
		}

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectChangeTracking&lt;TEntity&gt;" /> class.
		/// </summary>
		/// <param name="entity">The entity.</param>
		public ObjectChangeTracking(TEntity entity, EntityState state, EventHandler<MemberTrackingArgs> memberTracking) : this()
		{
			_Entity = entity;
			_Class = ClassCacheLocator.Current.GetOrAdd(typeof(TEntity));
			// The field is set directly, bypassing the State setter, so no change notification
			// fires during construction.
			_State = state;

			// The baseline values are captured here and refreshed on accept. A later reject restores
			// the values the entity had when its changes were last accepted.
			InitializeTracking(entity, memberTracking);
		}

		/// <summary>
		/// Without a handler, no member types are ever reported to an owner.
		/// </summary>
		public ObjectChangeTracking(TEntity entity, EntityState state) : this(entity, state, null)
		{
		}

		/// <summary>
		/// Every constructor chains here, so the collections exist before InitializeTracking fills
		/// them.
		/// </summary>
		private ObjectChangeTracking()
		{
			_ChangedValues = new HashSet<string>();
			_TrackedCollections = new HashSet<System.Collections.Specialized.INotifyCollectionChanged>();
			_OriginalValues = new Dictionary<string, object>();
			_AddedToMembers = new Dictionary<object, List<object>>();
			_RemoveFromMembers = new Dictionary<object, List<object>>();
		}

		#endregion

		#region Methods

		private void InitializeTracking(TEntity entity, EventHandler<MemberTrackingArgs> memberTracking)
		{
			// For an entity without INotifyPropertyChanged nothing is subscribed or captured, and
			// the state changes only when it is set from outside.
			if(TryINotifyPropertyChanged(entity))
			{
				if(memberTracking != null)
				{
					MemberTracking += memberTracking;
				}

				foreach (IMember property in Class.Properties)
				{
					string name = property.Name;
					object value = property.GetValue(entity);

					// For a list property, the baseline holds the list instance itself. Its
					// contents are undone separately through the added and removed item records.
					OriginalValues.Add(name, value);

					TryBuildEnumerableValuesCollections(value);
					TryMemberTracking(property, value);
				}
			}
		}

		private bool TryINotifyPropertyChanged(TEntity entity)
		{
			if(entity is INotifyPropertyChanged)
			{
				(entity as INotifyPropertyChanged).PropertyChanged += OnPropertyChanged;
				return true;
			}

			return false;
		}

		private bool TryBuildEnumerableValuesCollections(object value)
		{
			// Only lists that also raise CollectionChanged are observed, because RejectChanges
			// undoes their edits through IList.Add and IList.Remove.
			if(value is System.Collections.Specialized.INotifyCollectionChanged && value is System.Collections.IList)
			{
				System.Collections.Specialized.INotifyCollectionChanged collection =
					value as System.Collections.Specialized.INotifyCollectionChanged;

				collection.CollectionChanged += OnCollectionChanged;
				TrackedCollections.Add(collection);
				return true;
			}

			return false;
		}

		private void TryMemberTracking(IMember member, object value)
		{
			if(MemberTracking != null)
			{
				Type type = member.Type;
				
				// For a member the helper treats as enumerable, the element type is reported while
				// value stays the whole collection. For example, a list-of-Order member reports
				// Order with the list as its value.
				if(TypeHelper.IsEnumerable(type))
				{
					type = TypeHelper.GetElementType(type);
				}

				if(TypeHelper.IsClass(type))
				{
					RaiseMemberTracking(type, value);
				}
			}
		}

		private void RaiseMemberTracking(Type type, object value)
		{
			if(MemberTracking != null)
			{
				MemberTracking(this, new MemberTrackingArgs(type, value));
			}
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the name is recorded. Rejecting restores the last accepted value, whatever
			// intermediate values the property had.
			ChangedValues.Add(e.PropertyName);
			State = EntityState.Modified;
		}

		private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove are recorded. Replace, Move and Reset record nothing and leave
			// State unchanged.
			if (e != null && e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				List<object> members;
				if (!AddedToMembers.TryGetValue(sender, out members))
				{
					members = new List<object>();
					AddedToMembers.Add(sender, members);
				}

				// Each new item is also reported with its runtime type, so an owner can begin
				// tracking objects added after construction.
				foreach (object item in e.NewItems)
				{
					AddedToMembers[sender].Add(item);
					RaiseMemberTracking(item.GetType(), item);
				}

				State = EntityState.Modified;
			}
			else if (e != null && e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
			{
				List<object> members;
				if (!RemoveFromMembers.TryGetValue(sender, out members))
				{
					members = new List<object>();
					RemoveFromMembers.Add(sender, members);
				}

				foreach (object item in e.OldItems)
				{
					RemoveFromMembers[sender].Add(item);
				}

				State = EntityState.Modified;
			}
		}
		#endregion

		#region IObjectChangeTracking Implementation

		/// <summary>
		/// True for Added, Modified, Deleted and Detached alike; only Unchanged counts as
		/// unchanged.
		/// </summary>
		public bool IsChanged
		{
			get { return State != EntityState.Unchanged; }
		}

		/// <summary>
		/// Only properties named in ChangedValues get a new baseline, and names missing from the
		/// class properties or the baseline are skipped. Pending list edits are dropped without
		/// touching the lists. State ends as Unchanged whatever it was before, including Added or
		/// Deleted.
		/// </summary>
		public void AcceptChanges()
		{
			if(ChangedValues.Count > 0)
			{
				foreach (string propertyName in ChangedValues)
				{
					if(Class.Properties.ContainsKey(propertyName) && OriginalValues.ContainsKey(propertyName))
						OriginalValues[propertyName] = Class.Properties[propertyName].GetValue(Entity);
				}
				ChangedValues.Clear();
			}

			if(AddedToMembers.Count > 0)
			{
				AddedToMembers.Clear();
			}

			if(RemoveFromMembers.Count > 0)
			{
				_RemoveFromMembers.Clear();
			}

			State = EntityState.Unchanged;
		}

		/// <summary>
		/// Example: a tracked list [a, b, c] has b removed and then d added. Reject removes d,
		/// giving [a, c], then re-adds b, giving [a, c, b], so the original item order is not
		/// restored.
		/// </summary>
		public void RejectChanges()
		{
			foreach (string propertyName in ChangedValues)
			{
				if(Class.Properties.ContainsKey(propertyName) && OriginalValues.ContainsKey(propertyName))
				{
					Class.Properties[propertyName].SetValue(Entity, OriginalValues[propertyName]);
				}
			}

			// Undoing raises list events of its own, which must not be recorded as new edits.
			var added = new List<KeyValuePair<object, List<object>>>(AddedToMembers);
			var removed = new List<KeyValuePair<object, List<object>>>(RemoveFromMembers);
			AddedToMembers.Clear();
			RemoveFromMembers.Clear();

			foreach (KeyValuePair<object, List<object>> member in added)
			{
				if(member.Key is System.Collections.IList)
				{
					System.Collections.IList collection = member.Key as System.Collections.IList;
					foreach (object item in member.Value)
					{
						collection.Remove(item);
					}
				}
			}

			// IList.Add appends, so re-added items land at the end of their list.
			foreach (KeyValuePair<object, List<object>> member in removed)
			{
				if(member.Key is System.Collections.IList)
				{
					System.Collections.IList collection = member.Key as System.Collections.IList;
					foreach (object item in member.Value)
					{
						collection.Add(item);
					}
				}
			}

			// Finishing with AcceptChanges takes the restored values as the baseline, discards any
			// list edits recorded while undoing, and leaves State as Unchanged even for a tracker
			// created as Added.
			AcceptChanges();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Detaches the entity's PropertyChanged handler and every observed list's
		/// CollectionChanged handler, and drops member-tracking subscribers, so later edits no
		/// longer reach this tracker.
		/// </summary>
		public override void Dispose()
		{
			if(MemberTracking != null)
			{
				MemberTracking = null;
			}

			if(Entity is INotifyPropertyChanged)
			{
				(Entity as INotifyPropertyChanged).PropertyChanged -= OnPropertyChanged;
			}

			foreach (System.Collections.Specialized.INotifyCollectionChanged collection in TrackedCollections)
			{
				collection.CollectionChanged -= OnCollectionChanged;
			}

			base.Dispose();
		}

		#endregion
	}
}
