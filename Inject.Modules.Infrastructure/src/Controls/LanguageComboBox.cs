/*
 * Property grid combo box editor whose choices are the languages from
 * Models.Language.GetLanguages, copied into a new list each time the items source is built.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Logging;
using Inject.Modules.Infrastructure;

namespace Inject.Modules.Infrastructure.Controls
{
    public class LanguageComboBox : ComboBoxEditor
    {
        #region Overrides
        protected override System.Collections.Generic.IList<object> CreateItemsSource(
            Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
            return new List<object>(Models.Language.GetLanguages());
        }
        #endregion
    }
}
