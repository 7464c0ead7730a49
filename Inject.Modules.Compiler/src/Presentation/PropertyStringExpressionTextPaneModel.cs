using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Appends the typed text as a quoted string literal, as it is: the run takes a literal's text
    /// between its quotes and unescapes nothing.
    /// </summary>
    public class PropertyStringExpressionTextPaneModel : ViewModel
    {
        private readonly PropertyFormula _Formula;
        private readonly DelegateCommand<object> _AppendTextCommand;
        private string _Text;

        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                RaisePropertyChanged(() => Text);
                _AppendTextCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand AppendTextCommand
        {
            get { return _AppendTextCommand; }
        }

        public PropertyStringExpressionTextPaneModel(PropertyFormula formula)
        {
            _Formula = formula;
            _AppendTextCommand = new DelegateCommand<object>(
                o => _Formula.Push("\"" + Text + "\""),
                o => !string.IsNullOrEmpty(Text));
        }
    }
}
