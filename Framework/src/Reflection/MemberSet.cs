using System;
using System.Collections;
using System.Collections.Generic;

namespace Framework.Reflection
{
    /// <summary>
    /// Keeps members in a dictionary keyed by each member's Name and offers both collection and
    /// keyed access. Contains and Remove match any item with the same Name, not only the same
    /// instance.
    /// </summary>
    public class MemberSet<TMember> : IMemberSet<TMember>
        where TMember : IMember
    {
        private readonly Dictionary<string, TMember> _Members;
        private Dictionary<string, TMember> Members { get { return _Members; } }

        public MemberSet()
        {
            _Members = new Dictionary<string, TMember>();
        }

        #region dictionary

        public TMember this[string key]
        {
            // Throws KeyNotFoundException for a missing name. The setter adds or replaces without
            // any check.
            get { return Members[key]; }
            set { Members[key] = value; }
        }

        public bool ContainsKey(string key)
        {
            return Members.ContainsKey(key);
        }
        #endregion

        #region collection
        public void Add(TMember item)
        {
            // Throws ArgumentException if a member with this Name is already present, whereas the
            // indexer setter replaces it.
            Members.Add(item.Name, item);
        }

        public void Clear()
        {
            Members.Clear();
        }

        public bool Contains(TMember item)
        {
            return Members.ContainsKey(item.Name);
        }

        public void CopyTo(TMember[] array, int arrayIndex)
        {
            // Throws if the array has fewer than Count slots from arrayIndex onward.
            Members.Values.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return Members.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(TMember item)
        {
            return Members.Remove(item.Name);
        }
        #endregion

        #region enumerable
        public IEnumerator<TMember> GetEnumerator()
        {
            // Enumeration follows the dictionary's value order, which is not guaranteed to match
            // insertion order.
            return Members.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
