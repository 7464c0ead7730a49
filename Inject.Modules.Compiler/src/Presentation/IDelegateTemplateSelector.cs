using System;
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Delegate template selector interface.
    /// </summary>
    public interface IDelegateTemplateSelector
    {
        /// <summary>
        /// Select the data template which correspond to specified oject.
        /// </summary>
        /// <param name="item">Item to select template from.</param>
        /// <param name="container">Container to search template least.</param>
        /// <returns>An object of type System.Windows.DataTemplate or null</returns>
        DataTemplate SelectTemplate(Object item, DependencyObject container);
    }
}
