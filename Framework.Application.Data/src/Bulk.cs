/*
 * Holds the values of one new row as a plain list ordered by property index. The set supplies both
 * the row's Uid and the mapping from Guid to index. The row always reports the Added state and
 * ignores attempts to change it. Reading by name, merging and enumerating atoms throw
 * InvalidOperationException, so values are reached only by position or by Guid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework.Properties;
using Framework;

namespace Framework.Application.Data {
	///<summary>
	/// Implements a transient item for the Bulk mode
	///</summary>
	public class Bulk : IItem, IEquatable<IItem>, ICloneable<IItem> {
		private readonly List<object> _Atoms;

		public Guid Uid { get { return this.Set.Uid; }}
		public IKey Key { get { return new Key(this); } }
		public IItemSet Set { get; set; }
		public ItemState State { get { return ItemState.Added; } set { } }

		protected List<object> Atoms { get { return _Atoms; } }

		public Bulk(IItemSet set) {
			this.Set = set;
			_Atoms = new List<object>();
		}
		public Bulk(Bulk original) {
			Set = original.Set;
			_Atoms = new List<object>(original._Atoms);
		}

		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public object this[int propertyIndex] { get { return propertyIndex < Atoms.Count ? Atoms[propertyIndex] : null; } }
		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public object this[Guid propertyUid] {
			get { var index = Set[propertyUid]; return index < Atoms.Count ? Atoms[index] : null; }
			// Appends when the set's index equals the current count and overwrites otherwise, so
			// values must first be filled in index order; an index past the end makes the list
			// throw ArgumentOutOfRangeException.
			set { var index = Set[propertyUid]; if(index == Atoms.Count) Atoms.Add(value); else Atoms[index] = value; }
		}
		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public object this[string propertyName] { get { throw new InvalidOperationException(Resources.BulkModeInvalidOperation); } }

		public IItem Merge(IItem item, ContextConflict conflict) {
			throw new InvalidOperationException(Resources.BulkModeInvalidInsert);
		}

		/// <summary>
		/// Compares hash codes, which come from the Key built over this row.
		/// </summary>
		public bool Equals(IItem other) {
			return other != null && other.GetHashCode() == GetHashCode();
		}

		public IEnumerator<IAtom> GetEnumerator() {
			throw new InvalidOperationException(Resources.BulkModeInvalidOperation);
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public IItem Clone() {
			return new Bulk(this);
		}

		public override bool Equals(object obj) {
			return Equals(obj as IItem);
		}
		public override int GetHashCode() {
			return this.Key.GetHashCode();
		}

		public static bool operator ==(Bulk item1, Bulk item2) {
			if(ReferenceEquals(item1, item2)) { return true; }
			if(ReferenceEquals(item1, null)) { return false; }
			return item1.Equals(item2);
		}
		public static bool operator !=(Bulk item1, Bulk item2) {
			if(ReferenceEquals(item1, item2)) { return false; }
			if(ReferenceEquals(item1, null)) { return true; }
			return !item1.Equals(item2);
		}
	}
}
