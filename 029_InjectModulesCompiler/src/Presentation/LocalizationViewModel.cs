using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;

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
    }
}
