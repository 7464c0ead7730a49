/*
 * Builds the top workflow-plan node for a data source mapping. The children are its Begin
 * triggers, then an entity node for every entity, then its End triggers. Each entity node builds
 * its own subtree in its constructor, so creating this node builds the whole tree for the phase.
 * Satisfy tests only the model id.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Presentation;
    using Inject.Models.Runtime;

    public class DataSourceWorkflowViewModel : TreeViewItemModel<DataSourceMapping>, IWorkflowPlanViewItemModel
    {
        #region Properties
        public string Name
        {
            // For example, connection Main and mapping Orders display as "Main:Orders".
            get { return String.Format("{0}:{1}", Item.Connection.Name, Item.Name); }
        } 
        public string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/datasourcemapping_16x16.png"; }
        }
        #endregion Properties
        #region Constructors and Destructors
        public DataSourceWorkflowViewModel(DataActivity phase, DataSourceMapping item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Build(phase, item);
        }
        #endregion Constructors and Destructors
        #region Methods
        private void Build(DataActivity phase, DataSourceMapping item)
        {
            AddTriggers(phase, item, e => e == TriggerEvent.Begin);
            // Unlike properties, entities are added whether or not they have matching triggers.
            foreach (var e in item.Entities) Children.Add(new DataEntityWorkflowViewModel(phase, e, this));
            AddTriggers(phase, item, e => e == TriggerEvent.End);
            Expanded = true;
        }
        private void AddTriggers(DataActivity phase, DataSourceMapping item, Func<TriggerEvent, bool> filter)
        {
            // Transform phases use BuildOppositeSide, and all others use BuildSameSide.
            TriggerTask task = phase.PhaseType == PhaseType.Transform ? TriggerTask.BuildOppositeSide : TriggerTask.BuildSameSide;

            foreach (var t in item.Triggers.Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataSourceTriggerWorkflowViewModel(t, this));
            foreach (var t in phase.Find(item).Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataSourceTriggerWorkflowViewModel(t, this));
        }
        public bool Satisfy(IModelElementModel filter)
        {
            // Entity and property ids in the filter are ignored, so a filter aimed at an entity
            // still matches its source node when the model id is equal or empty.
            return filter.ModelUid.Equals(Guid.Empty) || filter.ModelUid.Equals(Item.ModelUid);
        }
        #endregion Methods
    }
}
