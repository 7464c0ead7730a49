using System.Windows;
using System.Windows.Media;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Control with a label and font settings, and Text is an object, so the label need not be a
    /// string.
    /// </summary>
    public interface ITextControl : IControlTemplate
    {
        /// <summary>
        /// Gets or sets the label text of the control.
        /// </summary>
        object Text { get; set; }

        #region Text Control Member

        /// <summary>
        /// Gets or sets the font family
        /// </summary>
        FontFamily FontFamily { get; set; }
        /// <summary>
        /// Gets or sets the font size
        /// </summary>
        double FontSize { get; set; }
        /// <summary>
        /// Gets or sets the font stretch
        /// </summary>
        FontStretch FontStretch { get; set; }
        /// <summary>
        /// Gets or sets the font style
        /// </summary>
        FontStyle FontStyle { get; set; }
        /// <summary>
        /// Gets or sets the font weight
        /// </summary>
        FontWeight FontWeight { get; set; }

        #endregion
    }
}
