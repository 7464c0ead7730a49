using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One data mapping of the application; it can be renamed, removed and shown in the property
    /// view.
    /// </summary>
    public class DataMappingItemModel : ApplicationTreeViewItemModel<DataMapping>
    {
        public override bool IsEditable { get { return true; } }

        public DataMappingItemModel(DataMapping item, ITreeViewItemModel parent)
            : base(item, parent, null, m => m.Application.Mappings.Remove(m), () => new DataMappingDescriptor(item))
        {
        }
    }
}
