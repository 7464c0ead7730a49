/*
 * Holds one property value of an item and identifies it by its position in that item's set, not by
 * a stored Guid. Equality pairs the Guid looked up through the set with the value. Copies either
 * stay on the same item or are rebound to another item.
 */
using System;
using Framework;
using Framework.Properties;

namespace Framework.Application.Data {
	///<summary>
	/// Atom represents a single property of a given Item
	///</summary>
	public class Atom : IAtom, IEquatable<IAtom>, ICloneable<IAtom> {
		private readonly IItem _Item;
		private readonly ushort _Index;
		
		private IItem Item { get { return _Item; } }
		private ushort Index { get { return _Index; } }
		
		/// <summary>
		/// The Guid is read from the owning item's set on every access, so the key follows whatever
		/// the set maps to this index.
		/// </summary>
		public Guid Key { get { return this.Item.Set[Index]; } }
		public object Value { get; set; }
		
		///<summary>Atom constructor initializes individual atom properties</summary>
		///<param name="item">Item this atom belongs to</param>
		///<param name="index">Atom index</param>
		///<param name="value">Atom value</param>
		public Atom(IItem item, ushort index, object value) { _Item = item; _Index = index; Value = value; }
		/// <summary>
		/// Keeps the index and value but reads the key from the new item's set from then on.
		/// </summary>
		public Atom(IItem item, Atom original) {
			_Item = item;
			_Index = original._Index;
			Value = original.Value;
		}
		public Atom(Atom original) {
			_Item = original._Item;
			_Index = original._Index;
			Value = original.Value;
		}

		public bool Equals(IAtom other) {
			if(other == null) { return false; }
			if(other.Key != this.Key) { return false; }
			if(other.Value == null) { return this.Value == null; }
			return other.Value.Equals(this.Value);
		}

		public IAtom Clone() {
			return new Atom(this);
		}

		/// <summary>
		/// Only the key is hashed; equal atoms share a key, so this agrees with Equals.
		/// </summary>
		public override int GetHashCode() {
			return this.Key.GetHashCode();
		}
		public override bool Equals(object obj) {
			return Equals(obj as IAtom);
		}

		public static bool operator ==(Atom atom1, IAtom atom2) {
			if(ReferenceEquals(atom1, atom2)) { return true; }
			if(ReferenceEquals(atom1, null)) { return false; }
			return atom1.Equals(atom2);
		}
		public static bool operator !=(Atom atom1, IAtom atom2) {
			if(ReferenceEquals(atom1, atom2)) { return false; }
			if(ReferenceEquals(atom1, null)) { return true; }
			return !atom1.Equals(atom2);
		}
	}
}
