/*
 * Wraps one shared key/value entry so an editor can read and set only its value half. Each
 * assigned value is converted to the target type given at construction before it is stored on the
 * entry.
 */
using System;
using Framework.Application.Infrastructure;
using Framework.Collections;
using Framework.Converters;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class KeyValueValueViewModel : DynamicObjectViewModel<KeyValue<object,object>>, ITypeAdapter
    {
        #region fields
        private readonly Type _TargetType;
        #endregion

        #region constructors and destructor
        /// <summary>
        /// The entry is shared with the row that owns it, so a value set here is seen at once by
        /// anything else holding the same entry.
        /// </summary>
        public KeyValueValueViewModel(Type targetType, KeyValue<object, object> item) : base(item)
        {
            _TargetType = targetType;
        }
        #endregion

        #region properties
        public Type TargetType
        {
            get { return _TargetType; }
        }
        public object Value
        {
            get { return Item.Value; }
            // The value is read as the target type, the type the run writes.
            set { Item.Value = TypeChangeHelper.ChangeType(value, TargetType); }
        }
        #endregion
    }
}
