/*
 * Provides a base ICustomTypeDescriptor whose members all delegate to the standard TypeDescriptor
 * for the current instance. Every call passes noCustomTypeDesc as true, so TypeDescriptor builds
 * its answer from the type's own metadata and does not call back into these methods, which would
 * recurse without end. Each member is virtual, so a subclass can override just the parts it
 * customises, such as GetProperties, and keep the default behaviour for the rest.
 */
using System;
using System.ComponentModel;

namespace Framework.Reflection
{
    public class DefaultTypeDescriptor : ICustomTypeDescriptor
    {
        #region ICustomTypeDescriptor Members

        public virtual AttributeCollection GetAttributes()
        {
            // The true argument makes TypeDescriptor read metadata directly instead of calling
            // GetAttributes on this object again.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public virtual string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public virtual string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public virtual TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public virtual EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public virtual object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public virtual EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(this, attributes, true);
        }

        public virtual PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Property descriptors read and write values on this same object.
        /// </summary>
        public virtual object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion
    }
}
