/*
 * Builds an observable tree of plan items that shows what one or more workflows will do, and keeps
 * its selection in step with logged events. Each workflow becomes a root node whose children are
 * its extract, transform and load phases. Extract and load phases branch into one node per mapping
 * source, then its entities, and under each entity its properties and defaults, with trigger nodes
 * placed in the order they fire. The transform phase instead lists its property operations and
 * then its classifier operations. Trigger nodes come from the mapping's own triggers and from what
 * the phase finds for it, kept only when the factory matches the phase's task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Framework.Application.Infrastructure;

namespace Inject.Runtime
{
    public class WorkflowPlan : Framework.ObservableObject, IWorkflowPlan
    {
        /// <summary>
        /// Exposed through Items as an IList; because the collection is observable, every node
        /// added there, each workflow root included, raises a change notification.
        /// </summary>
        private readonly ObservableCollection<IWorkflowPlanItem> _Items;

        public IList<IWorkflowPlanItem> Items
        {
            get
            {
                return _Items;
            }
        }

        private IWorkflowPlanItem CurrentSource
        {
            get;
            set;
        }

        private IWorkflowPlanItem CurrentEntity
        {
            get;
            set;
        }

        private IWorkflowPlanItem CurrentProperty
        {
            get;
            set;
        }

        public WorkflowPlan()
        {
            _Items = new ObservableCollection<IWorkflowPlanItem>();
        }

        public WorkflowPlan(Workflow item)
            : this()
        {
            this.Build(item);
        }

        /// <summary>
        /// Each workflow adds its own root, in enumeration order; an empty sequence leaves Items
        /// empty.
        /// </summary>
        public WorkflowPlan(IEnumerable<Workflow> items)
            : this()
        {
            foreach (var item in items)
            {
                this.Build(item);
            }
        }

        private void Build(Workflow item)
        {
            var node = new WorkflowPlanItem<Workflow>(item);

            var extract = item.GetPhase<ExtractPhase>();
            var transform = item.GetPhase<TransformPhase>();
            var load = item.GetPhase<LoadPhase>();
            // Each phase is optional, as the run skips a missing one.
            if (extract != null)
                node.Children.Add(this.BuildExtractPhase(extract));
            if (transform != null)
                node.Children.Add(this.BuildTransformPhase(transform));
            if (load != null)
                node.Children.Add(this.BuildSavePhase(load));

            node.Expanded = true;

            this.Items.Add(node);
        }

        private IWorkflowPlanItem BuildExtractPhase(ExtractPhase phase)
        {
            return this.Build<ExtractPhase>(phase);
        }

        private IWorkflowPlanItem BuildTransformPhase(TransformPhase phase)
        {
            var node = new WorkflowPlanItem<TransformPhase>(phase);

            // Properties
            foreach (var item in phase.Operations.OfType<TransformPhaseOperation<Property>>())
            {
                node.Children.Add(new TransformPlanItem<Property>(item.Operation));
            }

            // Entities
            foreach (var item in phase.Operations.OfType<TransformPhaseOperation<Classifier>>())
            {
                node.Children.Add(new TransformPlanItem<Classifier>(item.Operation));
            }

            node.Expanded = true;

            return node;
        }

        private IWorkflowPlanItem BuildSavePhase(LoadPhase phase)
        {
            return this.Build(phase);
        }

        /// <summary>
        /// Shared by extract and load phases. Each source of each mapping gets its own node, so a
        /// mapping with two sources yields two source nodes, while a mapping whose Mapping is null
        /// adds nothing.
        /// </summary>
        private IWorkflowPlanItem Build<T>(T phase) where T : DataActivity, new()
        {
            var node = new WorkflowPlanItem<T>(phase);

            foreach (var pm in phase.Mappings.Where(m => m.Mapping != null))
            {
                foreach (var source in pm.Mapping.Sources)
                {
                    node.Children.Add(this.Build(phase, source));
                }
            }

            node.Expanded = true;

            return node;
        }

        private IWorkflowPlanItem Build(DataActivity phase, DataSourceMapping item)
        {
            var node = new DataSourcePlanItem(item);

            // Terminate triggers go after the entity nodes and all others before them, so the tree
            // reads in the order they fire around the source.
            this.AddTriggers<DataSource, DataSourceMapping>(phase, item, node, e => e != TriggerEvent.Terminate);

            foreach (var entityItem in item.Entities)
            {
                node.Children.Add(this.Build(phase, entityItem));
            }


            this.AddTriggers<DataSource, DataSourceMapping>(phase, item, node, e => e == TriggerEvent.Terminate);

            node.Expanded = true;

            return node;
        }


        private IWorkflowPlanItem Build(DataActivity phase, DataEntityMapping item)
        {
            // A Transform phase matches triggers for TriggerTask.Transform; every other phase
            // type, extract included, matches TriggerTask.Load. AddTriggers derives the task the
            // same way.
            var task = phase.PhaseType == PhaseType.Transform ? TriggerTask.Transform : TriggerTask.Load;

            var node = new WorkflowPlanItem<DataEntityMapping>(item);

            // Children follow firing order: PreOperation and MapIdentity triggers, then
            // properties, then defaults, then PostOperation and Terminate triggers; a trigger of
            // any other event is not listed under an entity.
            this.AddTriggers<DataEntity, DataEntityMapping>(phase, item, node, e => e == TriggerEvent.PreOperation);

            this.AddTriggers<DataEntity, DataEntityMapping>(phase, item, node, e => e == TriggerEvent.MapIdentity);


            foreach (var propertyItem in item.Properties)
            {
                var triggers = propertyItem.Triggers;

                var include = true;

                // A property is listed only if it, or what the phase finds for it, has at least
                // one trigger matching the task; under a Transform phase, a property whose only
                // triggers are Load ones is left out.
                if (!triggers.Any(t => t.Factory.Match(task)))
                {
                    var factories = phase.Find(propertyItem);

                    if (!factories.Any(t => t.Factory.Match(task)))
                    {
                        include = false;
                    }
                }

                if (include)
                {
                    node.Children.Add(this.Build(phase, propertyItem));
                }

                // Set inside both loops, so the entity node ends expanded only when it has at
                // least one property or qualifying default, whether listed or not.
                node.Expanded = true;
            }


            // Only non-nullable, writable defaults are considered, and a default whose Name equals
            // some property's PropertyName is skipped, so no name shows up as both a property and
            // a default.
            foreach (var defaultItem in item.Defaults
                .Where(d => !d.IsNullable
                    && !d.IsReadOnly 
                    && item.Properties.Count(p => p.PropertyName == d.Name) == 0))
            {
                var triggers = defaultItem.Triggers;

                var include = true;

                if (!triggers.Any(t => t.Factory.Match(task)))
                {
                    var factories = phase.Find(defaultItem);

                    if (!factories.Any(t => t.Factory.Match(task)))
                    {
                        include = false;
                    }
                }

                if (include)
                {
                    node.Children.Add(this.Build(phase, defaultItem));
                }

                node.Expanded = true;
            }

            this.AddTriggers<DataEntity, DataEntityMapping>(phase, item, node, e => e == TriggerEvent.PostOperation);

            this.AddTriggers<DataEntity, DataEntityMapping>(phase, item, node, e => e == TriggerEvent.Terminate);

            return node;
        }

        private IWorkflowPlanItem Build(DataActivity phase, DataPropertyMapping item)
        {
            var node = new WorkflowPlanItem<DataPropertyMapping>(item);

            // The two filters split all events between them, so each matching trigger appears
            // once, with MapIdentity ones first.
            this.AddTriggers<DataProperty, DataPropertyMapping>(phase, item, node, e => e == TriggerEvent.MapIdentity);

            this.AddTriggers<DataProperty, DataPropertyMapping>(phase, item, node, e => e != TriggerEvent.MapIdentity);

            return node;
        }

        private IWorkflowPlanItem Build(DataActivity phase, DataPropertyDefault item)
        {
            var node = new WorkflowPlanItem<DataPropertyDefault>(item);

            // Unlike a property node, a default node lists only MapIdentity and PostOperation
            // triggers; matching triggers of other events are not shown.
            this.AddTriggers<DataProperty, DataPropertyDefault>(phase, item, node, e => e == TriggerEvent.MapIdentity);

            this.AddTriggers<DataProperty, DataPropertyDefault>(phase, item, node, e => e == TriggerEvent.PostOperation);

            return node;
        }

        private void AddTriggers<TTarget, TMapping>(DataActivity phase, TMapping item, WorkflowPlanItem<TMapping> node, Func<TriggerEvent, bool> filter)
            where TTarget : class, IDataElement
            where TMapping : TriggeredMappingElement<TTarget, TMapping>, new()
        {
            var task = phase.PhaseType == PhaseType.Transform ? TriggerTask.Transform : TriggerTask.Load;

            // The mapping's own triggers come before those the phase finds for it; the filter
            // picks which events this call adds, which lets callers place triggers before or after
            // other children.
            foreach (var trigger in item.Triggers.Where(t => t.Factory.Match(task) && filter(t.Factory.Event)))
            {
                node.Children.Add(new TriggerPlanItem<TTarget, TMapping>(trigger, item));
            }

            foreach (var trigger in phase.Find(item).Where(t => t.Factory.Match(task) && filter(t.Factory.Event)))
            {
                node.Children.Add(new TriggerPlanItem<TTarget, TMapping>(trigger, item));
            }
        }

        /// <summary>
        /// Selects the first item of the logged element (a trigger item shares its element's Uid,
        /// and follows it) and expands its parents; an event whose target is no element changes
        /// nothing.
        /// </summary>
        public void Select(ILoggableEvent evt)
        {
            var element = evt == null ? null : evt.Target as IElement;

            if (element != null)
                this.Select(this.Items, element.Uid, false);
        }

        /// <summary>
        /// Only the first item of the uid is selected (found tells that it came before these
        /// items), every other item loses its selection, and the parents of the selected item are
        /// expanded. Returns whether it is found so far.
        /// </summary>
        private bool Select(IEnumerable<IWorkflowPlanItem> items, Guid uid, bool found)
        {
            foreach (var item in items)
            {
                // Trace with root A holding child B of the uid: A is not selected, the call for B
                // selects it and returns true, so A is expanded and found becomes true; every
                // later item then gets Selected false.
                item.Selected = !found && item.Uid == uid;
                // Passing found or item.Selected clears the selection of every descendant of a
                // selected item and keeps a second match below it from being selected.
                var inside = this.Select(item.Children, uid, found || item.Selected);

                // The selected item itself is not expanded here, only its ancestors.
                if (inside && !found && !item.Selected)
                    item.Expanded = true;

                found = found || inside;
            }
            return found;
        }
    }
}
