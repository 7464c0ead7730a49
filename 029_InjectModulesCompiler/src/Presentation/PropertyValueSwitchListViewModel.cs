using System;
using System.Collections.Generic;
using Framework.Collections;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyValueSwitchListViewModel : ListViewModel<KeyValue<object, object>>
    {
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
