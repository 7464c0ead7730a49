using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Variables a property's formula can refer to; the append command adds the selected one to
    /// the formula.
    /// </summary>
    public abstract class FormulaVariablePaneModel : ListViewModel<FormulaVariableItem>
    {
        private readonly Property _Property;
        private readonly PropertyFormula _Formula;
        private readonly DelegateCommand<object> _AppendVariableCommand;

        protected Property Property
        {
            get { return _Property; }
        }

        protected PropertyFormula Formula
        {
            get { return _Formula; }
        }

        public ICommand AppendVariableCommand
        {
            get { return _AppendVariableCommand; }
        }

        protected FormulaVariablePaneModel(Property property, PropertyFormula formula)
            : base(true)
        {
            _Property = property;
            _Formula = formula;
            _AppendVariableCommand = new DelegateCommand<object>(
                o => Formula.AppendReference((SelectedItem as FormulaVariableViewModel).Variable),
                o => SelectedItem is FormulaVariableViewModel);
            Build();
        }

        public abstract void Build();
    }
}
