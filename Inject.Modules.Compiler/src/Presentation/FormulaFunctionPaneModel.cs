using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Runtime.Grammar;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Wraps the selected variable in a function the formula grammar knows, e.g. Trim(V1).
    /// </summary>
    public class FormulaFunctionPaneModel : ViewModel
    {
        private readonly PropertyFormula _Formula;
        private readonly PropertyStringExpressionVariableListViewModel _Variables;
        private readonly DelegateCommand<object> _AppendFunctionCommand;
        private string _Function;

        public FormulaVariablePaneModel Variables
        {
            get { return _Variables; }
        }

        public string Function
        {
            get { return _Function; }
            set
            {
                _Function = value;
                RaisePropertyChanged(() => Function);
                _AppendFunctionCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand AppendFunctionCommand
        {
            get { return _AppendFunctionCommand; }
        }

        public FormulaFunctionPaneModel(Property property, PropertyFormula formula)
        {
            _Formula = formula;
            _Variables = new PropertyStringExpressionVariableListViewModel(property, formula);
            _AppendFunctionCommand = new DelegateCommand<object>(
                o => _Formula.AppendFunction(new[] { Function }, (Variables.SelectedItem as FormulaVariableViewModel).Variable),
                o => !string.IsNullOrEmpty(Function) && FunctionFactory.Instance.IsFunction(Function) && Variables.SelectedItem is FormulaVariableViewModel);
        }
    }
}
