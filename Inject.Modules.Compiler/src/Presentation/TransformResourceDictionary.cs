/*
 * Resource dictionary of transform templates, exported through MEF as an IDelegateResource
 * carrying Id, Invariant and Name metadata; its constructor loads the XAML content through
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
     ExportMetadata("Id", "3395AF20-E677-44E1-899A-3D3660FB0F20"), 
     ExportMetadata("Invariant", " Inject.Modules.Compiler.Presentation.TransformResourceDictionary"), 
     ExportMetadata("Name", "Transform Templates")]
    public partial class TransformResourceDictionary : ResourceDictionary, IDelegateResource
    { 
        public TransformResourceDictionary()
        {
            this.InitializeComponent();
        }
    }
}
