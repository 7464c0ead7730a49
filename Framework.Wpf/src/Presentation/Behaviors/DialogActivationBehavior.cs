namespace Framework.Presentation.Behaviors
{
    /// <summary>
    /// Shows an activated view in a window of its own, made by CreateWindow; deactivating closes
    /// that window.
    /// </summary>
    public abstract class DialogActivationBehavior
    {
        private IWindow _Window;

        protected abstract IWindow CreateWindow();

        public void Activate(object view, object owner)
        {
            Deactivate();

            var window = CreateWindow();
            window.Content = view;
            window.Owner = owner;
            window.Closed += (sender, e) => { if (_Window == window) _Window = null; };
            _Window = window;
            window.Show();
        }

        public void Deactivate()
        {
            var window = _Window;
            _Window = null;

            if (window != null)
            {
                window.Close();
            }
        }
    }
}
