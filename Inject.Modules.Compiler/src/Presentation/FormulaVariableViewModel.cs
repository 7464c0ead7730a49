using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    public class FormulaVariableViewModel : ListViewItemModel<FormulaVariableItem>
    {
        public string Name
        {
            get { return Item.Name; }
        }

        /// <summary>
        /// The reference a formula appends for this variable.
        /// </summary>
        public AtomReference Variable
        {
            get { return new AtomReference(Item.Variable); }
        }

        public FormulaVariableViewModel(FormulaVariableItem item)
            : base(item)
        {
        }
    }
}
