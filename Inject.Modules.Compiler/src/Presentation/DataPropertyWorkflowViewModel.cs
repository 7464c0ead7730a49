/*
 * Builds the workflow-plan node for one property mapping, whose children are its trigger nodes.
 * Before triggers come first and After triggers second, and each group lists the mapping's own
 * triggers before those the phase's Find returns. Satisfy accepts a filter at the narrowest id it
 * sets, checking property, then owning entity, then that entity's source model, and it matches
 * every node when all three ids are empty.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Presentation;
    using Inject.Models.Runtime;

    public class DataPropertyWorkflowViewModel : TreeViewItemModel<DataPropertyMapping>, IWorkflowPlanViewItemModel
    {
        #region Properties
        public string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/datapropertymapping_16x16.png"; }
        }
        #endregion Properties
        #region Constructors and Destructors

        public DataPropertyWorkflowViewModel(DataActivity phase, DataPropertyMapping item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Build(phase, item);
        }
        #endregion Constructors and Destructors

        #region Methods
        private void Build(DataActivity phase, DataPropertyMapping item)
        {
            // The call order places Before triggers ahead of After triggers in the tree.
            AddTriggers(phase, item, e => e == TriggerEvent.Before);
            AddTriggers(phase, item, e => e == TriggerEvent.After);
            Expanded = true;
        }
        private void AddTriggers(DataActivity phase, DataPropertyMapping item, Func<TriggerEvent, bool> filter)
        {
            // Transform phases list BuildOppositeSide triggers, and every other phase lists
            // BuildSameSide.
            TriggerTask task = phase.PhaseType == PhaseType.Transform ? TriggerTask.BuildOppositeSide : TriggerTask.BuildSameSide;

            // Both loops apply the same task and event test, and the property's own triggers are
            // listed before the phase's.
            foreach (var t in item.Triggers.Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataPropertyTriggerWorkflowViewModel(t, this));
            foreach (var t in phase.Find(item).Where(t => t.Factory.Match(task) && filter(t.Factory.Event))) Children.Add(new DataPropertyTriggerWorkflowViewModel(t, this));
        } 
        public bool Satisfy(IModelElementModel filter)
        {
            // Each fallback requires every narrower id to be empty, so a filter naming another
            // entity returns false even when the model matches, because the next check needs an
            // empty EntityUid.
            if (filter.PropertyUid.Equals(Item.PropertyUid)) return true;
            if (filter.PropertyUid.Equals(Guid.Empty) && filter.EntityUid.Equals(Item.Entity.EntityUid)) return true;
            if (filter.PropertyUid.Equals(Guid.Empty) && filter.EntityUid.Equals(Guid.Empty) && filter.ModelUid.Equals(Item.Entity.Source.ModelUid)) return true;
            if (filter.PropertyUid.Equals(Guid.Empty) && filter.EntityUid.Equals(Guid.Empty) && filter.ModelUid.Equals(Guid.Empty)) return true;
            return false;
        }
        #endregion Methods
    }
}
