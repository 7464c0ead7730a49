/*
 * Observable collection of wizard pages; ObservableCollection already supplies every
 * IWizardPageItemCollection member.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;

using Framework;

namespace Framework.Presentation
{
    public class WizardPageItemCollection : ObservableCollection<IWizardPageItem>, IWizardPageItemCollection
    {
    }
}
