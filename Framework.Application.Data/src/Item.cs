/*
 * Holds one record as atoms keyed by the integer index that its item set assigns to each property
 * Guid, and identifies the record through a Key built from the set's key properties. Writes go
 * through the Guid indexer, which updates State, swaps key-property atoms for tracking atoms and
 * tells the Key to recompute its cached hash. Hashing and equality start from that Key and then
 * compare atoms in enumeration order. Clone and the copy constructor copy every atom onto a new
 * item that has its own Key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Application.Data
{
    public class Item : IItem
    {
        private readonly Key _Key;
        private readonly Dictionary<int, IAtom> _Atoms;

        /// <summary>
        /// The Uid comes from the owning set, so every item in one set reports the same value.
        /// </summary>
        public Guid Uid { get { return Set.Uid; } }

        public IKey Key { get { return _Key; } }

        public IItemSet Set { get; set; }

        public ItemState State { get; set; }

        protected Dictionary<int, IAtom> Atoms { get { return _Atoms; } }

        public Item(IItemSet set)
        {
            Set = set;
            // The Key reads its values back through this item's indexer, so it is bound to this
            // instance rather than to the atoms.
            _Key = new Key(this);
            _Atoms = new Dictionary<int, IAtom>();
            State = ItemState.Unchanged;
        }

        public Item(Item original)
        {
            Set = original.Set;
            // A copy gets a fresh Key bound to itself, so its hash is computed from its own atoms.
            _Key = new Key(this);
            _Atoms = new Dictionary<int, IAtom>(original._Atoms.Count);
            State = original.State;
            // Atoms are rebuilt with this item as owner rather than shared, so later writes to the
            // copy leave the original untouched.
            Fill(original._Atoms, _Atoms);
        }

        private void Fill(Dictionary<int, IAtom> source, Dictionary<int, IAtom> target)
        {
            foreach (var atom in source)
                target[atom.Key] = new Atom(this, atom.Value as Atom);
        }

        /// <summary>
        /// Tells whether a property Guid is one of the set's key properties; a match means a write
        /// must refresh the key hash.
        /// </summary>
        private bool ContainsKey(Guid key)
        {
            foreach (var descriptorKey in Set.Keys)
                if (descriptorKey == key)
                    return true;
            return false;
        }

        [System.Runtime.CompilerServices.IndexerName("Indexer")]
        public object this[int propertyIndex]
        {
            get
            {
                if (!Atoms.ContainsKey(propertyIndex))
                    return null;
                return Atoms[propertyIndex].Value;
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Indexer")]
        public object this[Guid propertyUid]
        {
            get
            {
                // The set translates the Guid into the index under which its atom is stored.
                var index = Set[propertyUid];
                if (!Atoms.ContainsKey(index))
                    return null;
                return Atoms[index].Value;
            }
            set
            {
                // A changed value marks an unchanged item Modified, as a DataRow's state would be.
                if (State == ItemState.Unchanged && !object.Equals(this[propertyUid], value))
                    State = ItemState.Modified;
                IAtom atom;
                var index = Set[propertyUid];
                if (Atoms.TryGetValue(index, out atom))
                {
                    if (ContainsKey(propertyUid))
                    {
                        // A key value is not overwritten in place: the old atom is wrapped with
                        // the new value, and the hash cache is flagged so the next GetHashCode
                        // uses the new key.
                        Atoms[index] = new TrackingAtom(atom as Atom, value);
                        _Key.ReHash();
                    }
                    else
                        atom.Value = value;
                }
                else if (value != null)
                    Atoms.Add(index, new Atom(this, index, value));
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Indexer")]
        public object this[string propertyName] { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Atoms for non-key properties are always copied; atoms for key properties are copied only
        /// when the Replace flag is set in conflict. Returns this item so calls can be chained.
        /// </summary>
        public IItem Merge(IItem item, ContextConflict conflict)
        {
            foreach (var atom in item)
                if (!ContainsKey(atom.Key) || (conflict & ContextConflict.Replace) == ContextConflict.Replace)
                    this[atom.Key] = atom.Value;
            return this;
        }

        public bool Equals(IItem other)
        {
            if (other == null)
                return false;
            // The cheap hash check rejects most unequal items before the atom lists are built.
            if (other.GetHashCode() != GetHashCode())
                return false;
            var atoms = this.ToList();
            var otherAtoms = other.ToList();
            if (atoms.Count != otherAtoms.Count)
                return false;
            // Atoms are compared pairwise in enumeration order, so equal items must yield their
            // atoms in the same order.
            for (var i = 0; i < atoms.Count; i++)
                if (!atoms[i].Equals(otherAtoms[i]))
                    return false;
            return true;
        }

        public IEnumerator<IAtom> GetEnumerator()
        {
            return Atoms.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IItem Clone()
        {
            return new Item(this);
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        public override string ToString()
        {
            return Key.ToString();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IItem);
        }

        /// <summary>
        /// Both null gives true, a null left side gives false, and a null right side falls to
        /// Equals, which returns false.
        /// </summary>
        public static bool operator ==(Item item1, Item item2)
        {
            if (ReferenceEquals(item1, item2))
                return true;
            if (ReferenceEquals(item1, null))
                return false;
            return item1.Equals(item2);
        }

        public static bool operator !=(Item item1, Item item2)
        {
            if (ReferenceEquals(item1, item2))
                return false;
            if (ReferenceEquals(item1, null))
                return true;
            return !item1.Equals(item2);
        }

        object IItem.this[int propertyIndex] { get { return this[propertyIndex]; } }

        object IItem.this[string propertyName] { get { return this[propertyName]; } }

        object IItem.this[Guid propertyUid]
        {
            get { return this[propertyUid]; }
            set { this[propertyUid] = value; }
        }
    }
}
