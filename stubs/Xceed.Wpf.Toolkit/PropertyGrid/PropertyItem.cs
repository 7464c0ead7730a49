// Stand-in for the Xceed WPF toolkit's property grid item: one property of Instance, whose
// Value is read from and written back to that object, and read again when the object raises a
// change of that property.
using System;
using System.ComponentModel;
using System.Windows;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    public class PropertyItem : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(PropertyItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public PropertyItem(object instance, PropertyDescriptor propertyDescriptor)
        {
            Instance = instance;
            PropertyDescriptor = propertyDescriptor;
            Value = propertyDescriptor.GetValue(instance);
            if (instance is INotifyPropertyChanged notifying)
                PropertyChangedEventManager.AddHandler(notifying, OnInstanceChanged, propertyDescriptor.Name);
        }

        private void OnInstanceChanged(object sender, PropertyChangedEventArgs e)
        {
            Value = PropertyDescriptor.GetValue(Instance);
        }

        public object Instance { get; }

        public PropertyDescriptor PropertyDescriptor { get; }

        public Type PropertyType
        {
            get { return PropertyDescriptor.PropertyType; }
        }

        public bool IsReadOnly
        {
            get { return PropertyDescriptor.IsReadOnly; }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (PropertyItem)d;
            if (item.PropertyDescriptor != null && !item.IsReadOnly && !Equals(item.PropertyDescriptor.GetValue(item.Instance), e.NewValue))
                item.PropertyDescriptor.SetValue(item.Instance, e.NewValue);
        }
    }
}
