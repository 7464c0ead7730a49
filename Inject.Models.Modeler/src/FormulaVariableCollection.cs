/*
 * Keeps each FormulaVariable inserted into the list pointing back at the owning Formula. The copy
 * constructor fills the new list with clones of another collection's items, so the clones belong
 * to the new formula.
 */
using System.Xml.Serialization;
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class FormulaVariableCollection : ObservableList<FormulaVariable>
    {
        private readonly Formula _Formula;

        [XmlIgnore]
        protected Formula Formula { get { return _Formula; } }

        public FormulaVariableCollection(Formula formula)
        {
            _Formula = formula;
        }

        public FormulaVariableCollection(Formula formula, FormulaVariableCollection original)
        {
            _Formula = formula;

            // Runs after _Formula is assigned, because each Add goes through InsertItem, which
            // reads Formula.
            CopyFrom(original);
        }

        private void CopyFrom(FormulaVariableCollection original)
        {
            foreach (var variable in original)
            {
                Add(variable.Clone());
            }
        }

        protected override void InsertItem(int index, FormulaVariable item)
        {
            base.InsertItem(index, item);
            
            // Null entries are stored in the list but not linked.
            if (item != null)
            {
                item.Formula = Formula;
            }
        }
    }
}
