using System;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Microsoft.Practices.Prism.Events;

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

        /// <summary>
        /// Opens the mapping editor over the mapping, keyed by this node's type.
        /// </summary>
        public override void OpenView(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ViewRequestEvent<Type>>()
                .Publish(new ViewRequest<Type>(GetType(), new IntegrationViewModel(Item), ViewRequestType.Show));
        }
    }
}
