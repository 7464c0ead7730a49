/*
 * Builds the rows for a value-switch mapping: one PropertyValueSwitchViewModel per existing entry
 * when constructed, and each later row gets a new empty entry that is first appended to the shared
 * collection.
 */
using System;
using System.Collections.Generic;
using Framework.Collections;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyValueSwitchListViewModel : ListViewModel<KeyValue<object, object>>
    {
        /// <summary>
        /// The add delegate captures the constructor arguments, so every row added later uses the
        /// same target type and collection as the initial rows.
        /// </summary>
        public PropertyValueSwitchListViewModel(Type targetType, ICollection<KeyValue<object, object>> collection)
            : base(false, l => Add(targetType, collection))
        {
            Build(targetType, collection);
        }

        private static IListViewItemModel<KeyValue<object, object>> Add(Type targetType, ICollection<KeyValue<object, object>> collection)
        {
            var item = new KeyValue<object, object>();
            collection.Add(item);
            return new PropertyValueSwitchViewModel(targetType, collection, item);
        }

        /// <summary>
        /// Adds one row per entry, and every row shares the same collection so key checks see all
        /// entries.
        /// </summary>
        private void Build(Type targetType, ICollection<KeyValue<object,object>> collection)
        {
            foreach (KeyValue<object, object> item in collection)
                Items.Add(new PropertyValueSwitchViewModel(targetType, collection, item));
        }
    }
}
