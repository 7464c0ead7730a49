/*
 * Tree node for a table that fills its children once, in the constructor, and reports the table
 * itself as its classifier and entity.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    public class TableViewModel : ModelElementViewModel<Table>, ITableViewModel
    {
        public TableViewModel(Table item, ITreeViewItemModel parent) : base(item, parent) { InsertChildren(); }
        /// <summary>
        /// Child order is fixed: the classifier's key properties in their listed order, then one
        /// axis node, then one node per row that is a Variable; rows of any other type get no node.
        /// </summary>
        private void InsertChildren()
        {
            var properties = Item.Classifier.Properties.Where(p => p.IsKey);
            foreach (var child in properties)
            {
                InsertChild(new PropertyViewModel(child, this));
            }
            InsertChild(new AxisViewModel(Item.Axis, this));
            var variables = Item.Rows.OfType<Variable>();
            foreach(var child in variables) 
            {
                InsertChild(new VariableMappingViewModel(child, this));
            }
        }
        public Guid ModelUid { get { return Item.Classifier.Model.Uid; } }
        public Guid EntityUid { get { return Item.Uid; } }
        public Guid PropertyUid { get { return Guid.Empty; } }
        /// <summary>
        /// The table itself is returned as the classifier, while ModelUid is read through
        /// Item.Classifier instead.
        /// </summary>
        public IModelClassifier Classifier { get { return Item; } }
        protected override Inject.Modules.Infrastructure.Integration.IElementDescriptor CreateDescriptor() { return new TableDescriptor(Item); }
    }
}
