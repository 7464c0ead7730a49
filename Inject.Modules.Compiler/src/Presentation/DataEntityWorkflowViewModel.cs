/*
 * Builds the workflow-plan tree node for one data entity mapping within a data activity. The
 * node's children come in a fixed order: SelectBegin and RetrieveBefore entity triggers, then a
 * property node for each property with a matching trigger, then RetrieveAfter and SelectAfter
 * triggers. Triggers come from the mapping itself and from the phase's Find for it, and they are
 * kept only when they match the task chosen by the phase type. Satisfy lets a filter pick this
 * node by entity id or by model id, or match every node when both ids are empty.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Presentation;
    using Inject.Models.Runtime;
    public class DataEntityWorkflowViewModel : TreeViewItemModel<DataEntityMapping>, IWorkflowPlanViewItemModel
    {
        #region Properties
        public string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/dataentitymapping_16x16.png"; }
        }
        #endregion Properties
        #region Constructors and Destructors

        public DataEntityWorkflowViewModel(DataActivity phase, DataEntityMapping item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Build(phase, item);
        }
        #endregion Constructors and Destructors

        #region Methods
        private void Build(DataActivity phase, DataEntityMapping item)
        { 
            // This is the same task rule as AddTriggers, and here it decides which properties get
            // a node.
            TriggerTask task = phase.PhaseType == PhaseType.Transform ? TriggerTask.BuildOppositeSide : TriggerTask.BuildSameSide;

            // The order of these calls sets the order of the children, so the entity's opening
            // triggers come before the property nodes and its closing triggers after them.
            AddTriggers(phase, item, e => e == TriggerEvent.SelectBegin);
            AddTriggers(phase, item, e => e == TriggerEvent.RetrieveBefore);
            foreach (var p in item.Properties)
            {
                // A property is skipped only when neither its own triggers nor the phase's
                // triggers for it match the task, so properties with no relevant trigger never
                // appear in the tree.
                if ((!p.Triggers.Any(t => t.Factory.Match(task)))
                    && !phase.Find(p).Any(t => t.Factory.Match(task))) continue;
                Children.Add(new DataPropertyWorkflowViewModel(phase, p, this));
            }
            AddTriggers(phase, item, e => e == TriggerEvent.RetrieveAfter);
            AddTriggers(phase, item, e => e == TriggerEvent.SelectAfter);
            
            Expanded = true;
        }
        private void AddTriggers(DataActivity phase, DataEntityMapping item, Func<TriggerEvent, bool> filter)
        {
            TriggerTask task = phase.PhaseType == PhaseType.Transform ? TriggerTask.BuildOppositeSide : TriggerTask.BuildSameSide;

            // The filter admits a single event per call, and the mapping's own triggers are added
            // before those the phase returns for it.
            foreach (var t in item.Triggers.Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataEntityTriggerWorkflowViewModel(t, this));
            foreach (var t in phase.Find(item).Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataEntityTriggerWorkflowViewModel(t, this));
        }
        public bool Satisfy(IModelElementModel filter)
        {
            // Example: a filter with an empty EntityUid and another model's ModelUid fails all
            // three checks and returns false.
            if (filter.EntityUid.Equals(Item.EntityUid)) return true;
            if (filter.EntityUid.Equals(Guid.Empty) && filter.ModelUid.Equals(Item.Source.ModelUid)) return true;
            if (filter.EntityUid.Equals(Guid.Empty) && filter.ModelUid.Equals(Guid.Empty)) return true;
            return false;
        }
        #endregion Methods
    }
}
