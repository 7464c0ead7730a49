using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Controls
{
    /// <summary>
    /// A PasswordBox whose Password is a dependency property, so it can be bound (two-way by
    /// default).
    /// </summary>
    public class BindablePasswordBox : Decorator
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register(
                "Password",
                typeof(string),
                typeof(BindablePasswordBox),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

        private readonly PasswordBox _PasswordBox;

        public BindablePasswordBox()
        {
            _PasswordBox = new PasswordBox();
            _PasswordBox.PasswordChanged += (sender, e) => Password = _PasswordBox.Password;
            Child = _PasswordBox;
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = ((BindablePasswordBox)d)._PasswordBox;
            var password = (string)e.NewValue ?? string.Empty;

            if (box.Password != password)
            {
                box.Password = password;
            }
        }
    }
}
