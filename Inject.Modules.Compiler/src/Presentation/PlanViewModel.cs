/*
 * Root node of the workflow plan tree, with one child each for the extract, transform and load
 * phases of a Workflow. The children are rebuilt on construction, on filtering, and whenever the
 * auto-refresh observer reports a data mapping that belongs to this workflow. Filtering first
 * rebuilds the full tree, then walks the phase, mapping and element levels, removing nodes whose
 * Satisfy check fails and expanding the rest.
 */
using System;
using System.Linq;
using Framework.Expressions;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class PlanViewModel : TreeViewItemModel<Workflow>, IWorkflowPlanViewItemModel
    {
        public string IconPackUri { get { return "/Inject.Resources;component/Assets/Images/workflow_16x16.png"; } }

        private readonly DelegateCommand<object> _FilterCommand;
        public System.Windows.Input.ICommand FilterCommand { get { return _FilterCommand; } }

        private readonly AutoRefreshObserver _Refresh;
        private AutoRefreshObserver Refresh { get { return _Refresh; } }

        public PlanViewModel(Workflow item)
            : base(item, null)
        {
            _FilterCommand = new DelegateCommand<object>(OnFilter, CanFilter);

            // The rebuild runs only when the predicate accepts the change; a value that is not a
            // DataMapping becomes null, and IsInWorkflow rejects it.
            _Refresh = new AutoRefreshObserver(() => InsertChildren(item), m => IsInWorkflow(m as DataMapping), true);

            InsertChildren(item);
        }

        /// <summary>
        /// Clears and repopulates the children in a fixed order: extract, then transform (with its
        /// own view model type), then load. The constructor and OnFilter both rely on this to
        /// restore the unfiltered tree.
        /// </summary>
        private void InsertChildren(Workflow item)
        {
            if (Children.Count > 0)
            {
                Children.Clear();
            }

            Children.Add(new DataActivityWorkflowViewModel(item.GetPhase<ExtractPhase>(), this));
            Children.Add(new TransformPhaseWorkflowViewModel(item.GetPhase<TransformPhase>(), this));
            Children.Add(new DataActivityWorkflowViewModel(item.GetPhase<LoadPhase>(), this));

            Expanded = true;
        }

        private bool IsInWorkflow(DataMapping mapping)
        {
            if (mapping == null)
            {
                return false;
            }

            // True when any DataActivity phase has a mapping whose MappingUid equals the given
            // mapping's Uid; for example, a change to mapping 7 triggers a refresh only if some
            // phase here references 7.
            return Item.Phases.OfType<DataActivity>().SelectMany(p => p.Mappings, (p, m) => new { p, m }).Where(a => a.m.MappingUid == mapping.Uid).Select(a => a.m).Count() > 0;
        }

        private void OnFilter(object parameter)
        {
            var filter = parameter as IModelElementModel;

            if (filter != null)
            {
                // Rebuild first so that each filter starts from the complete tree rather than from
                // the previous filtered result.
                InsertChildren(Item);

                foreach (var workflow in Children)
                {
                    // Walk the indices backwards so that RemoveAt does not shift the nodes still
                    // to be visited.
                    for (var o = workflow.Children.Count - 1; o >= 0; o--)
                    {
                        var phase = workflow.Children[o] as IWorkflowPlanViewItemModel;

                        if (!phase.Satisfy(filter))
                        {
                            workflow.Children.RemoveAt(o); continue;
                        }

                        phase.Expanded = true;

                        for (var p = phase.Children.Count - 1; p >= 0; p--)
                        {
                            var mapping = phase.Children[p] as IWorkflowPlanViewItemModel;

                            if (mapping != null)
                            {
                                if (!mapping.Satisfy(filter))
                                {
                                    phase.Children.RemoveAt(p); continue;
                                }

                                mapping.Expanded = true;

                                for (var q = mapping.Children.Count - 1; q >= 0; q--)
                                {
                                    var element = mapping.Children[q] as IWorkflowPlanViewItemModel;

                                    if (element != null)
                                    {
                                        if (!element.Satisfy(filter))
                                        {
                                            mapping.Children.RemoveAt(q);
                                            continue;
                                        }

                                        mapping.Expanded = true;
                                    }
                                }
                            }
                        }
                    }
                }

                Expanded = true;
            }
        }

        /// <summary>
        /// Enabled only for an IModelElementModel argument; null or any other object disables the
        /// command.
        /// </summary>
        private bool CanFilter(object parameter)
        {
            return parameter is IModelElementModel;
        }

        /// <summary>
        /// The root never excludes itself from a filter.
        /// </summary>
        public bool Satisfy(IModelElementModel filter)
        {
            return true;
        }
    }
}
