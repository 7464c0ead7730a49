/*
 * An observable list of PropertyValue entries. The second constructor passes an existing
 * collection to the base list.
 */
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class PropertyValueCollection : ObservableList<PropertyValue>
    {
        public PropertyValueCollection()
        {
        }

        public PropertyValueCollection(PropertyValueCollection collection)
            : base(collection)
        {
        }
    }
}
