using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// A variable a formula can refer to: one it already holds, or a property of its class.
    /// </summary>
    public class FormulaVariableItem
    {
        public IVariable Variable { get; private set; }

        public string Name { get; private set; }

        public FormulaVariableItem()
        {
        }

        public FormulaVariableItem(FormulaVariable variable)
        {
            Variable = variable.Variable;
            Name = variable.QualifiedName;
        }

        public FormulaVariableItem(Property property)
        {
            Variable = property;
            Name = property.Name;
        }
    }
}
