using System;
using System.Collections.Generic;

namespace Framework.Application.Data
{
    /// <summary>
    /// Maps property Guids to compact field indexes in the order they are first seen. Reading the
    /// indexer adds any new Guid.
    /// </summary>
    public class ItemDescriptor : IItemDescriptor
    {
        private readonly Guid _Uid;
        private readonly Guid[] _Keys;
        private readonly List<Guid> _Fields;

        public Guid Uid
        {
            get
            {
                return _Uid;
            }
        }

        public Guid[] Keys
        {
            get
            {
                return _Keys;
            }
        }

        private List<Guid> Fields
        {
            get
            {
                return _Fields;
            }
        }

        public ItemDescriptor(Guid uid, Guid[] keys)
        {
            _Uid = uid;
            _Keys = keys;

            _Fields = new List<Guid>();
        }

        protected ItemDescriptor(ItemDescriptor original)
        {
            _Uid = original.Uid;
            _Keys = original.Keys;

            // Copies the field list, so the clone and the original grow separately. The keys array
            // is shared.
            _Fields = new List<Guid>(original._Fields);
        }

        /// <summary>
        /// Returns the field index associated with a property key.
        /// The search is linear, first-come, first-serve.
        /// The first property acquires the field index 0;
        /// the second newly seen property acquires field index 1;
        /// and so on.
        /// If the property is not yet associated with a field
        /// then it is added.
        /// </summary>
        /// <param name="propertyUid">the property key</param>
        /// <returns>the requested/allocated field index</returns>
        public ushort this[Guid propertyUid]
        {
            get
            {
                ushort field;

                // A lookup is O(n). If there are more than 65535 fields, the ushort counter wraps
                // and the loop never ends.
                for (field = 0; field < this.Fields.Count; field++)
                {
                    if (this.Fields[field] == propertyUid)
                    {
                        return field;
                    }
                }
                this.Fields.Add(propertyUid);
                return field;
            }
        }

        /// <summary>
        /// Returns the property key associated with a field index.
        /// </summary>
        /// <param name="propertyIndex">a field index (or number)</param>
        /// <returns>the requested property</returns>
        public Guid this[ushort propertyIndex]
        {
            get
            {
                // Returns Guid.Empty only while the list is empty. Once it has entries, an
                // out-of-range index throws.
                return
                    this.Fields.Count == 0 ?
                    Guid.Empty : this.Fields[propertyIndex];
            }
        }
    }
}
