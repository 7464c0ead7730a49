using System;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Providers;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One entity (table) of a data source; its properties are read from the provider's schema
    /// when it is first selected or expanded, and Open shows its first rows read-only.
    /// </summary>
    public class DataEntityItemViewModel : SolutionTreeViewItemModel<DataEntity>, ILazyLoadingNode, IOpenViewHandler
    {
        public override string Name
        {
            get { return Item.Name; }
            set { }
        }

        public bool LoadDummy
        {
            get { return false; }
        }

        public DataEntityItemViewModel(DataEntity item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            BuildContextMenu();
        }

        public bool LoadChildren()
        {
            foreach (DataProperty property in DataPropertyCollectionProvider.GetCollection(Item))
                InsertChild(new DataPropertyItemViewModel(property, this));
            return true;
        }

        /// <summary>
        /// Keyed by this view-model type, as the other tree nodes open their panes.
        /// </summary>
        public void OpenView(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(GetType(), new TableDataViewModel(Item), ViewRequestType.Show));
        }
    }
}
