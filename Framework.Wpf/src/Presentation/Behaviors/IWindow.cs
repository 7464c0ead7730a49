using System;
using System.Windows;

namespace Framework.Presentation.Behaviors
{
    /// <summary>
    /// Provides methods and properties to provide Window functionality on
    /// non-Window classes.
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// Occurs when window is closed.
        /// </summary>
        event EventHandler Closed;


        /// <summary>
        /// Gets or sets the content of the window.
        /// </summary>
        object Content { get; set; }
        
        /// <summary>
        /// Gets or sets WPF window owner.
        /// </summary>
        object Owner { get; set; }
        
        /// <summary>
        /// Gets or sets the style of Window, that is the title bar.
        /// </summary>
        Style Style { get; set; }

        /// <summary>
        /// Shows the window.
        /// </summary>
        void Show();

        /// <summary>
        /// Closes the window.
        /// </summary>
        void Close();
    }
}
