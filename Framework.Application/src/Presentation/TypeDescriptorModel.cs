/*
 * Supplies type-descriptor members for a wrapper over an element of type T: class name, component
 * name and converter come from the wrapped Item, while attributes, events, properties, default
 * members and editors are described from the wrapper itself. Every call passes true for
 * noCustomTypeDesc, so TypeDescriptor skips any custom descriptor on the object and reads its
 * reflected metadata.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

using Framework;

namespace Framework.Presentation
{
    using ResourceStrings = Properties.Resources;

    public class TypeDescriptorModel<T> : ObservableObject<T>, ICustomTypeDescriptorModel<T> where T : class
    {
        public TypeDescriptorModel(T element) : base(element) {}

        #region ICustomTypeDescriptorModel<TModel> Members

        public AttributeCollection GetAttributes()
        {
            // Taken from the wrapper, not Item, so attributes declared on the wrapper's class are
            // what callers see.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            // Taken from Item instead, e.g. a wrapper over a Customer reports Customer's full type
            // name.
            return TypeDescriptor.GetClassName(Item, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(Item, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(Item, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(this, attributes, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Lists the public properties of the wrapper's runtime type, not those of Item.
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Returns the wrapper for any pd, matching GetProperties, whose descriptors belong to the
        /// wrapper's type.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion
    }
}
