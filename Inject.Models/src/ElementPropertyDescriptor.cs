/*
 * Exposes one IElementProperty through the System.ComponentModel property descriptor model, using
 * the property's name, attributes and type. Reads and writes go to the wrapped property whatever
 * component is passed in, and writes raise the descriptor's value-changed notification.
 */
using System;
using System.ComponentModel;
using Framework.Reflection;

namespace Inject.Models
{
    public class ElementPropertyDescriptor : PropertyDescriptor
    {
        #region Properties
        private IElementDescriptor Element { get { return _Element; } }
        public IElementProperty Property { get { return _Property; } }
        #endregion

        #region Fields
        private readonly IElementDescriptor _Element;
        private readonly IElementProperty _Property;
        #endregion

        #region Constructor
        public ElementPropertyDescriptor(IElementDescriptor element, IElementProperty property)
            : base(property.Name, property.Attributes)
        {
            _Element = element;
            _Property = property;
        }
        #endregion

        #region Overrides
        public override bool CanResetValue(object component) { return false; }
        public override Type ComponentType { get { return Element.GetType(); } }
        /// <summary>
        /// The component argument is ignored; the value always comes from the wrapped property.
        /// </summary>
        public override object GetValue(object element) { return Property.GetValue(); }
        public override bool IsReadOnly { get { return false; } }
        public override Type PropertyType { get { return Property.Type; } }
        public override void ResetValue(object element) { throw new NotSupportedException(); }
        public override void SetValue(object element, object value)
        {
            Property.SetValue(value);
            // Raised after the property is updated, so handlers see the new value.
            OnValueChanged(element, new PropertyChangedEventArgs(Name));
        }
        public override bool ShouldSerializeValue(object element) { return false; }
        #endregion
    }
}
