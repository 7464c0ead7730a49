using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Infrastructure;
using Framework.Collections;
using Framework.Converters;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Edits the key of one mapping entry. It holds the whole collection so it can keep keys unique
    /// across entries.
    /// </summary>
    public class KeyValueKeyViewModel : DynamicObjectViewModel<KeyValue<object,object>>, ITypeAdapter
    {
        #region fields
        private readonly Type _TargetType;
        private readonly ICollection<KeyValue<object, object>> _Collection;
        #endregion

        #region constructors and destructor
        public KeyValueKeyViewModel(Type targetType, ICollection<KeyValue<object, object>> collection, KeyValue<object, object> item) : base(item)
        {
            _TargetType = targetType;
            _Collection = collection;
        }
        #endregion

        #region properties
        public Type TargetType
        {
            get { return _TargetType; }
        }
        public object Value
        {
            get { return Item.Key; }
            // The value is read as the target type, which the run compares. A value equal to the
            // current key, or to a key already used by another entry, is ignored without error and
            // the key is left unchanged.
            set
            {
                value = TypeChangeHelper.ChangeType(value, TargetType);
                if (!Equals(Item.Key, value) && !Collection.Any(v => Equals(v.Key, value)))
                    Item.Key = value;
            }
        }
        private ICollection<KeyValue<object, object>> Collection
        {
            get { return _Collection; }
        }
        #endregion
    }
}
