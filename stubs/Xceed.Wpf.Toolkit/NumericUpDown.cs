// Stand-in for the Xceed WPF toolkit's numeric up-down controls: a text box holding a Value
// clamped to Minimum..Maximum; Up/Down keys step it by Increment.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public abstract class NumericUpDown<T> : TextBox where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(NumericUpDown<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T), typeof(NumericUpDown<T>), new PropertyMetadata(ToT(decimal.MinValue), OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T), typeof(NumericUpDown<T>), new PropertyMetadata(ToT(decimal.MaxValue), OnRangeChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(T), typeof(NumericUpDown<T>), new PropertyMetadata(ToT(1m)));

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T Minimum
        {
            get { return (T)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T Maximum
        {
            get { return (T)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T Increment
        {
            get { return (T)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        static T ToT(decimal value)
        {
            // Out-of-range bounds (decimal.MinValue for a short) become the type's own bound.
            try { return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture); }
            catch (OverflowException) { return (T)typeof(T).GetField(value < 0 ? "MinValue" : "MaxValue").GetValue(null); }
        }

        static object CoerceValue(DependencyObject d, object value)
        {
            var upDown = (NumericUpDown<T>)d;
            if (value == null)
                return null;
            var v = (T)value;
            if (v.CompareTo(upDown.Minimum) < 0)
                return upDown.Minimum;
            if (v.CompareTo(upDown.Maximum) > 0)
                return upDown.Maximum;
            return v;
        }

        static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericUpDown<T>)d).ShowValue();
        }

        void ShowValue()
        {
            Text = Value.HasValue ? Convert.ToString(Value.Value, CultureInfo.CurrentCulture) : string.Empty;
        }

        void Step(int sign)
        {
            decimal current = Value.HasValue ? Convert.ToDecimal(Value.Value) : 0m;
            decimal next = current + sign * Convert.ToDecimal(Increment);
            next = Math.Max(Convert.ToDecimal(Minimum), Math.Min(Convert.ToDecimal(Maximum), next));
            Value = ToT(next);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            decimal parsed;
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed))
                Value = ToT(Math.Max(Convert.ToDecimal(Minimum), Math.Min(Convert.ToDecimal(Maximum), parsed)));
            ShowValue();
        }
    }

    public class ShortUpDown : NumericUpDown<short>
    {
    }

    public class IntegerUpDown : NumericUpDown<int>
    {
    }
}
