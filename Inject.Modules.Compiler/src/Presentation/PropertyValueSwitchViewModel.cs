/*
 * Represents one row of a key/value switch table. It wraps a shared entry with separate key and
 * value editors, which convert input to the same target type. The key editor receives the whole
 * collection so it can ignore a key already used by another entry. Deleting the row removes its
 * entry from that collection.
 */
using System;
using System.Collections.Generic;
using Framework.Collections;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyValueSwitchViewModel : ListViewItemModel<KeyValue<object,object>>
    {
        #region fields
        private readonly KeyValueKeyViewModel _Key;
        private readonly KeyValueValueViewModel _Value;
        private readonly ICollection<KeyValue<object,object>> _Collection;
        #endregion

        #region constructors and destructor
        public PropertyValueSwitchViewModel(Type targetType, ICollection<KeyValue<object, object>> collection, KeyValue<object, object> item) : base(item)
        {
            // Both editors hold the same entry instance as this row, so an edit through either one
            // changes the row's entry directly.
            _Key = new KeyValueKeyViewModel(targetType, collection, item);
            _Value = new KeyValueValueViewModel(targetType, item);
            _Collection = collection;
        }
        #endregion

        #region properties
        public KeyValueKeyViewModel Key
        {
            get { return _Key; }
        }
        public KeyValueValueViewModel Value
        {
            get { return _Value; }
        }
        private ICollection<KeyValue<object, object>> Collection
        {
            get { return _Collection; }
        }
        #endregion

        #region methods
        /// <summary>
        /// The parameter is ignored; the row's own entry is removed from the shared collection.
        /// </summary>
        protected override void OnDelete(object var)
        {
            Collection.Remove(Item);
        }
        #endregion
    }
}
