/*
 * Backs a keypad-style formula editor for a property transform. Commands append characters,
 * variables or functions to a PropertyFormula, and control keys edit the text or move the caret.
 * The formula and the variable and function panes are created lazily on first use, and both panes
 * share the same formula instance. After each edit, UpdateEditionStatus re-raises the text, caret
 * and parse state and re-queries the control-key command. Only one pane is shown at a time:
 * setting either display flag sets the other to its opposite.
 */
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyFormulaTransformTemplate : ModelElementTransformTemplate<Inject.Models.Modeler.Property>
    {
        private readonly Lazy<PropertyStringExpressionVariableListViewModel> _Variables;
        private readonly Lazy<FormulaFunctionPaneModel> _Functions;

        private readonly DelegateCommand<string> _AppendCharacterCommand;
        private readonly DelegateCommand<object> _AppendVariableCommand;
        private readonly DelegateCommand<object> _AppendFunctionCommand;
        private readonly DelegateCommand<string> _ControlKeyCommand;

        private bool _DisplayVariablePane;
        private bool _DisplayFunctionPane;

        /// <summary>
        /// Filled on first access by GetFormula, which stores a new formula in the transform if
        /// none exists. Even a first read of FormulaText can therefore add a "Formula" argument.
        /// </summary>
        private readonly Lazy<PropertyFormula> _Formula;

        public string FormulaText
        {
            get { return Formula.Text; }
        }

        public FormulaVariablePaneModel Variables
        {
            get { return _Variables.Value; }
        }

        public FormulaFunctionPaneModel Functions
        {
            get { return _Functions.Value; }
        }

        public ICommand AppendCharacterCommand
        {
            get { return _AppendCharacterCommand; }
        }

        public ICommand AppendVariableCommand
        {
            get { return _AppendVariableCommand; }
        }

        public ICommand AppendFunctionCommand
        {
            get { return _AppendFunctionCommand; }
        }

        public ICommand ControlKeyCommand
        {
            get { return _ControlKeyCommand; }
        }

        public int CaretIndex
        {
            get { return Formula.CaretIndex; }
            set { Formula.CaretIndex = value; }
        }

        public bool IsParsable
        {
            // An empty or null formula counts as parsable. Otherwise every read builds a new
            // ModelerParser and checks the formula, so each IsParsable notification triggers a
            // fresh parse.
            get { return string.IsNullOrEmpty(FormulaText) || new ModelerParser().CanParse(Formula); }
        }

        public bool DisplayVariablePane
        {
            get { return _DisplayVariablePane; }
            set
            {
                // Both fields are set before either notification is raised, so the view never sees
                // both panes shown at once. For example, true shows the variable pane and hides
                // the function pane.
                _DisplayVariablePane = value;
                _DisplayFunctionPane = !value;

                base.RaisePropertyChanged(() => DisplayVariablePane);
                base.RaisePropertyChanged(() => DisplayFunctionPane);
            }
        }

        public bool DisplayFunctionPane
        {
            get { return _DisplayFunctionPane; }
            // Routed through DisplayVariablePane so the exclusivity and both notifications live in
            // one setter. Setting this to true makes DisplayVariablePane false.
            set { DisplayVariablePane = !value; }
        }

        private Inject.Models.Modeler.Property Property
        {
            get { return Item.Target; }
        }

        private PropertyFormula Formula
        {
            get { return _Formula.Value; }
        }

        public PropertyFormulaTransformTemplate(ModelElementOperation<Inject.Models.Modeler.Property> item)
            :base(item)
        {
            // The three append commands can always execute. Only the control-key command filters
            // its parameter, through CanProcessControlKey.
            _AppendCharacterCommand = new DelegateCommand<string>(OnAppendCharacter, (x) => true);
            _AppendVariableCommand = new DelegateCommand<object>(OnAppendVariable, (x) => true);
            _AppendFunctionCommand = new DelegateCommand<object>(OnAppendFunction, (x) => true);
            _ControlKeyCommand = new DelegateCommand<string>(OnProcessControlKey, CanProcessControlKey);
            _Formula = new Lazy<PropertyFormula>(() => GetFormula(item));
            // Both panes receive this template's Formula, so the first pane to be created also
            // forces the formula's creation, and every later edit goes to that single instance.
            _Variables = new Lazy<PropertyStringExpressionVariableListViewModel>(() => new PropertyStringExpressionVariableListViewModel(this.Property, this.Formula));
            _Functions = new Lazy<FormulaFunctionPaneModel>(() => new FormulaFunctionPaneModel(this.Property, this.Formula));

            // Goes through the setter, so the editor starts with variables shown and functions
            // hidden, and notifications are raised.
            DisplayVariablePane = true;
        }

        private PropertyFormula GetFormula(ModelElementOperation<Inject.Models.Modeler.Property> transform)
        {
            PropertyFormula formula = transform.Arguments["Formula"] as PropertyFormula;

            if (formula == null)
            {
                formula = new PropertyFormula();
                // Storing the new formula on the transform lets edits made here persist in its
                // arguments. The Property link is set on both new and previously stored formulas.
                transform.SetArgument("Formula", formula);
            }

            formula.Property = transform.Target;
           
            return formula;
        }

        private void OnAppendCharacter(string text)
        {
            Formula.Push(text);

            UpdateEditionStatus();
        }

        private void OnAppendVariable(object property)
        {
            FormulaVariableViewModel variable = Variables.SelectedItem as FormulaVariableViewModel;

            // When AppendReference returns false, nothing is rebuilt or raised. On success, both
            // variable lists are rebuilt because the formula's references have changed.
            if (variable != null && Formula.AppendReference(variable.Variable))
            {
                Variables.Build();
                Functions.Variables.Build();
                UpdateEditionStatus();
            }
        }

        private void OnAppendFunction(object parameter)
        {
            // Delegates to the function pane's own append command, and only when it allows
            // execution. Afterwards only the variable pane is rebuilt here.
            if (Functions.AppendFunctionCommand.CanExecute(null))
            {
                Functions.AppendFunctionCommand.Execute(null);
                Variables.Build();
                UpdateEditionStatus();
            }
        }

        private void OnProcessControlKey(string text)
        {
            // Enum.IsDefined matches case-sensitively, while the later parse ignores case. So
            // "Back" is processed and "back" is ignored.
            if (Enum.IsDefined(typeof(Key), text))
            {
                Key key = (Key)Enum.Parse(typeof(Key), text, true);

                // Only keys that OnHandleControlKey reports as handled refresh the editor state.
                if (OnHandleControlKey(key))
                {
                    UpdateEditionStatus();
                }
            }
        }

        private bool CanProcessControlKey(string text)
        {
            if (Enum.IsDefined(typeof(Key), text))
            {
                Key key = (Key)Enum.Parse(typeof(Key), text, true);

                return CanHandleControlKey(key);
            }

            return false;
        }

        private void UpdateEditionStatus()
        {
            // UpdateMode stays true while the notifications and the command refresh run, and is
            // reset to false once they finish.
            Formula.UpdateMode = true;
            base.RaisePropertyChanged(() => FormulaText);
            base.RaisePropertyChanged(() => CaretIndex);
            base.RaisePropertyChanged(() => IsParsable);

            // Re-queries CanProcessControlKey, since a change to the caret or text can change what
            // CanHandleControlKey returns for Back, Delete, Left or Right.
            _ControlKeyCommand.RaiseCanExecuteChanged();

            Formula.UpdateMode = false;
        }

        private void UpdateVariableDisplay()
        {
            Variables.Build();
            Functions.Variables.Build();
        }

        public bool OnHandleControlKey(Key key)
        {
            // Back and Delete change the text, so they rebuild both variable lists. Home, Left,
            // Right and End only move the caret, and Insert toggles the insert mode. Space is
            // reported as handled without changing anything. Any other key returns false, so no
            // refresh follows.
            switch (key)
            {
                case Key.Back:
                    Formula.Back();
                    UpdateVariableDisplay();
                    return true;
                case Key.Delete:
                    Formula.Delete();
                    UpdateVariableDisplay();
                    return true;
                case Key.Home:
                    Formula.HomeCaretPosition();
                    return true;
                case Key.Left:
                    Formula.ChangeCaretPosition(-1);
                    return true;
                case Key.Right:
                    Formula.ChangeCaretPosition(1);
                    return true;
                case Key.End:
                    Formula.EndCaretPosition();
                    return true;
                case Key.Insert:
                    Formula.InsertMode = !Formula.InsertMode;
                    return true;
                case Key.Space:
                    return true;
            }

            return false;
        }

        public bool CanHandleControlKey(Key key)
        {
            // Mirrors OnHandleControlKey. Back, Delete and the arrows ask the formula whether the
            // move is possible; Space, Home, End and Insert are always allowed; any other key is
            // refused, which disables the command for it.
            switch (key)
            {
                case Key.Back:
                    return Formula.CanBack();
                case Key.Left:
                    return Formula.CanChangeCaretPosition(-1);
                case Key.Right:
                    return Formula.CanChangeCaretPosition(1);
                case Key.Delete:
                    return Formula.CanDelete();
                case Key.Space:
                case Key.End:
                case Key.Home:
                case Key.Insert:
                    return true;
            }

            return false;
        }
    }
}
