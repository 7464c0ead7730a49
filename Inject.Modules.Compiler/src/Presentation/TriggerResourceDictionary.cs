/*
 * Resource dictionary of trigger templates, exported through MEF as an IDelegateResource with its
 * own Id, Invariant and Name metadata; the constructor loads the XAML content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;

using Inject.Models;


using Framework.Application.Data;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateResource)), 
     ExportMetadata("Id", "040306EA-D6EF-43D4-88C5-810299BB4020"), 
     ExportMetadata("Invariant", " Inject.Modules.Compiler.Presentation.TriggerResourceDictionary"), 
     ExportMetadata("Name", "Triggers Templates")]
    public partial class TriggerResourceDictionary : ResourceDictionary, IDelegateResource
    {
        public TriggerResourceDictionary()
        {
            this.InitializeComponent();
        }
    }
}
