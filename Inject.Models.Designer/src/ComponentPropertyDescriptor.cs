/*
 * Adapts one IComponentProperty to the System.ComponentModel PropertyDescriptor API. The
 * property's name and attributes go to the base descriptor, and reads come straight from the
 * property object. Writes go back through the owning component's TrySetMember, using a binder that
 * carries the property name. The component argument that callers pass to GetValue and SetValue is
 * ignored, because the descriptor is bound to one component when it is constructed.
 */
using System;
using System.ComponentModel;
using System.Dynamic;

namespace Inject.Models.Designer
{
    public class ComponentPropertyDescriptor : PropertyDescriptor
    {
        private readonly IComponentDescriptor _Component;
        private readonly IComponentProperty _Property;

        private IComponentDescriptor Component { get { return _Component; } }
        public IComponentProperty Property { get { return _Property; } }

        public ComponentPropertyDescriptor(IComponentDescriptor component, IComponentProperty property)
            : base(property.Name, property.Attributes)
        {
            _Component = component;
            _Property = property;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            // Always reports ComponentDescriptor, whatever object the descriptor is later used
            // with.
            get { return typeof(ComponentDescriptor); }
        }

        public override object GetValue(object component)
        {
            // Reads bypass the component and ask the wrapped property for its value directly.
            return Property.GetValue();
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return Property.Type; }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            // Writes go through the component by name rather than through Property, so whatever
            // TrySetMember does for that name applies.
            Component.TrySetMember(new InternalSetMemberBinder(Property.Name), value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
