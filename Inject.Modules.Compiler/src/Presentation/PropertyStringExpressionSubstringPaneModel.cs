using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Appends part of the selected variable: V1[Start] from Start on, V1[Start,Length] for Length
    /// characters.
    /// </summary>
    public class PropertyStringExpressionSubstringPaneModel : ViewModel
    {
        private readonly PropertyFormula _Formula;
        private readonly PropertyStringExpressionVariableListViewModel _Variables;
        private readonly DelegateCommand<object> _AppendSubstringCommand;

        public FormulaVariablePaneModel Variables
        {
            get { return _Variables; }
        }

        public int Start { get; set; }

        public int Length { get; set; }

        public ICommand AppendSubstringCommand
        {
            get { return _AppendSubstringCommand; }
        }

        public PropertyStringExpressionSubstringPaneModel(PropertyFormula formula)
        {
            _Formula = formula;
            _Variables = new PropertyStringExpressionVariableListViewModel(formula.Property, formula);
            _AppendSubstringCommand = new DelegateCommand<object>(OnAppendSubstring, o => Start >= 0 && Length >= 0 && Variables.SelectedItem is FormulaVariableViewModel);
        }

        private void OnAppendSubstring(object parameter)
        {
            var reference = (Variables.SelectedItem as FormulaVariableViewModel).Variable;
            if (Length > 0)
                _Formula.AppendArray(reference, Start, Length);
            else
                _Formula.AppendArray(reference, Start);
        }
    }
}
