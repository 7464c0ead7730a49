/*
 * A tree node for a transform phase, with one classifier node as a child for each classifier the
 * phase operates on, either directly or through one of its properties.
 */
using System.Collections.Generic;
using System.Linq;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class TransformPhaseWorkflowViewModel : TreeViewItemModel<TransformPhase>,
        IWorkflowPlanViewItemModel
    {
        public string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/transformphase_16x16.png"; }
        }

        public TransformPhaseWorkflowViewModel(TransformPhase item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Build(item);
        }

        void Build(TransformPhase phase)
        {
            // Classifier operations contribute their target and property operations contribute
            // their target's Classifier; Union already drops duplicates by default equality.
            IEnumerable<Classifier> targets = phase.Operations
                .OfType<TransformPhaseOperation<Classifier>>()
                .Select(o => o.Target)
                .Union(phase.Operations.OfType<TransformPhaseOperation<Property>>().Select(o => o.Target.Classifier));

            foreach (Classifier c in targets.Distinct())
            {
                this.Children.Add(new ClassifierWorkflowViewModel(phase, c, this));
            }
            this.Expanded = true;
        }

        /// <summary>
        /// Accepts every filter, so this node is never filtered out.
        /// </summary>
        public bool Satisfy(IModelElementModel filter)
        {
            return true;
        }
    }
}
