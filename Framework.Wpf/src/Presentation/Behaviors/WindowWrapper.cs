using System;
using System.Windows;

namespace Framework.Presentation.Behaviors
{
    /// <summary>
    /// Default wrapper for a dependency value that wraps System.Windows.Window.
    /// </summary>    
    public class WindowWrapper : IWindow
    {
        private readonly Window _Window;

        private Window Window
        {
            get { return _Window; }
        }

        public WindowWrapper()
        {
            // Each wrapper owns exactly one Window for its whole life. A closed WPF window cannot
            // be shown again, so a closed wrapper cannot be reused.
            _Window = new Window();
        }

        /// <summary>
        /// Window closed handler.
        /// </summary>
        public event EventHandler Closed
        {
            // Handlers are attached directly to the inner window's Closed event, so removal must
            // use the same delegate.
            add { _Window.Closed += value; }
            remove { _Window.Closed -= value; }
        }

        /// <summary>
        /// Content window that displays.
        /// </summary>
        public object Content
        {
            get { return _Window.Content; }
            set { _Window.Content = value; }
        }

        /// <summary>
        /// Gets or sets the dependency window which owns this window.
        /// </summary>
        public object Owner
        {
            get { return _Window.Owner; }
            // A value that is not a Window sets the owner to null.
            set { _Window.Owner = (value as Window); }
        }

        /// <summary>
        /// Style of window.
        /// </summary>
        public Style Style
        {
            get { return _Window.Style; }
            set { _Window.Style = value; }
        }

        /// <summary>
        /// Displays the window to the user.
        /// </summary>
        public void Show()
        {
            _Window.Show();
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public void Close()
        {
            _Window.Close();
        }        
    }
}
