using System;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// A class a transform phase operates on. It stays under a filter naming the class, or naming
    /// no class but its model, or naming nothing.
    /// </summary>
    public class ClassifierWorkflowViewModel : TreeViewItemModel<Classifier>, IWorkflowPlanViewItemModel
    {
        public string Name
        {
            get { return Item.Name; }
        }

        public string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/classifier_16x16.png"; }
        }

        public ClassifierWorkflowViewModel(TransformPhase phase, Classifier item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }

        public bool Satisfy(IModelElementModel filter)
        {
            if (filter.EntityUid.Equals(Item.Uid)) return true;
            if (filter.EntityUid.Equals(Guid.Empty) && (filter.ModelUid.Equals(Guid.Empty) || filter.ModelUid.Equals(Item.Model.Uid))) return true;
            return false;
        }
    }
}
