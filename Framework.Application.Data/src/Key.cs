/*
 * Derives an item's identity from the values of its set's key properties: they are read through
 * the item's Guid indexer, joined into a dash-separated string, and hashed with FNV-1 into a
 * cached 32-bit code. The cache is refreshed only after ReHash flags it, so code that changes a
 * key value must call ReHash before the hash is read again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Application.Data
{
    public class Key : IKey
    {
        private readonly IItem _Item;
        private int _Hash;
        /// <summary>
        /// Starts true, so the first GetHashCode call computes the hash.
        /// </summary>
        private Boolean _ReHash = true;

        private Guid[] Keys { get { return _Item.Set.Keys; } }

        /// <summary>
        /// Values follow the order of the set's key Guids, which fixes both the string form and the
        /// sequence comparison.
        /// </summary>
        protected IEnumerable<object> Values { get { return Keys.Select(k => _Item[k]); } }

        public Key(IItem item)
        {
            _Item = item;
        }

        public void ReHash()
        {
            _ReHash = true;
        }

        private Int32 GetHash()
        {
            if (_ReHash)
            {
                // The 64-bit FNV-1 result is cast down to Int32 for use as a hash code.
                _Hash = (Int32)Fnv1Hash(ToString().ToCharArray());
                _ReHash = false;
            }
            return _Hash;
        }

        private static ulong Fnv1Hash(char[] array)
        {
            var fnvOffsetBias = 14695981039346656037;
            var fnvPrime = 1099511628211ul;
            var hash = fnvOffsetBias;
            var length = array.Length;
            for (int index = 0; index < length; index++)
                hash = (hash * fnvPrime) ^ array[index];
            return hash;
        }

        public bool Equals(IKey other)
        {
            if (other == null)
                return false;
            // Two keys are equal when their cached hashes and their key values match.
            var key = other as Key;
            if (ReferenceEquals(key, null))
                return false;
            return key.GetHashCode() == GetHashCode() && Values.SequenceEqual(key.Values);
        }

        public override Int32 GetHashCode()
        {
            return GetHash();
        }

        public override string ToString()
        {
            // A null value becomes an empty segment; key values 5 and "A" give "5-A", and 5 and
            // null give "5-".
            return String.Join("-", Values.Select(v => v == null ? String.Empty : v.ToString()));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IKey);
        }

        public static bool operator ==(Key key1, Key key2)
        {
            if (ReferenceEquals(key1, key2))
                return true;
            if (ReferenceEquals(key1, null))
                return false;
            return key1.Equals(key2);
        }

        public static bool operator !=(Key key1, Key key2)
        {
            if (ReferenceEquals(key1, key2))
                return false;
            if (ReferenceEquals(key1, null))
                return true;
            return !key1.Equals(key2);
        }
    }
}
