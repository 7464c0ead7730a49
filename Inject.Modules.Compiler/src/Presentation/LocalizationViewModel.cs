using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One language of the application; it can be renamed, removed and shown in the property view.
    /// </summary>
    public class LocalizationViewModel : ApplicationTreeViewItemModel<Localization>, ILocalizationTreeViewItemModel
    {
        public override bool IsEditable { get { return true; } }

        public LocalizationViewModel(Localization item, ITreeViewItemModel parent)
            : base(item, parent, null, l => l.Application.Localizations.Remove(l), () => new LocalizationDescriptor(item))
        {
        }

        /// <summary>
        /// A language has no view of its own: Open shows its properties.
        /// </summary>
        public override void OpenView(IEventAggregator eventAggregator)
        {
            ShowPropertyView(this);
        }
    }
}
