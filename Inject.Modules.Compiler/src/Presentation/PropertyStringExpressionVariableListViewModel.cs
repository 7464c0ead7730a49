/*
 * Lists variables for a string formula: first one entry for each variable already in the formula,
 * in formula order, then one entry for each property of the owning classifier that no variable
 * uses, matched by Uid.
 */
using System.Linq;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyStringExpressionVariableListViewModel : FormulaVariablePaneModel
    {
        #region fields
        #endregion

        #region constructors and destructor
        public PropertyStringExpressionVariableListViewModel(Property property, PropertyFormula formula) : base(property, formula)
        {
        }
        #endregion

        #region properties
        #endregion

        #region methods
        /// <summary>
        /// Clears and refills, so calling it again after an edit moves a newly used property out of
        /// the second group.
        /// </summary>
        public override void Build()
        {
            if (Items.Count > 0)
                Items.Clear();

            foreach (FormulaVariable variable in Formula.Variables)
                Items.Add(new FormulaVariableViewModel(new FormulaVariableItem(variable)));

            foreach (Property property in Property.Classifier.Properties.Where(p => !Formula.Variables.Any(v => v.VariableUid == p.Uid)))
                Items.Add(new FormulaVariableViewModel(new FormulaVariableItem(property)));
        }
        #endregion
    }
}
