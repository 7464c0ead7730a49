/*
 * Tree node for a variable inside a table; its model id, entity id and classifier are all resolved
 * through the variable's table.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    public class VariableMappingViewModel : ValueViewModel<Variable>
    {
        public VariableMappingViewModel(Variable item, ITreeViewItemModel parent) : base(item, parent) { }
        public override Guid ModelUid { get { return Item.Table.Classifier.Model.Uid; } }
        public override Guid EntityUid { get { return Item.Table.Uid; } }
        public override IModelClassifier Classifier { get { return Item.Table; } }
    }
}
