/*
 * Backs an editor for a string formula attached to a property operation: text, variable, function
 * and substring panes each append pieces to one shared PropertyFormula, and key commands edit that
 * formula at its caret. The formula is taken from the operation's "Formula" argument, or created
 * and stored there, on first use, and each pane is built lazily around that same instance. Each
 * append handler defers to the matching pane's own command, first joining non-empty text with " +
 * ". Afterwards UpdateEditionStatus announces the new text, caret and parse state. Setting one
 * pane flag true clears the other three.
 */
using System;
using System.Windows.Input;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyStringExpressionTransformTemplate : ModelElementTransformTemplate<Property>
    {
        #region fields nested
        /// <summary>
        /// Panes are created on first access, so none is built and the formula is not read until a
        /// binding or command asks for it.
        /// </summary>
        private readonly Lazy<PropertyStringExpressionVariableListViewModel> _Variables;
        private readonly Lazy<FormulaFunctionPaneModel> _Functions;
        private readonly Lazy<PropertyStringExpressionSubstringPaneModel> _Substring;
        private readonly Lazy<PropertyStringExpressionTextPaneModel> _Text;

        /// <summary>
        /// These handlers wrap the panes' own commands; this template owns no append logic of its
        /// own.
        /// </summary>
        private readonly DelegateCommand<object> _AppendTextCommand;
        private readonly DelegateCommand<string> _AppendOperatorCommand;
        private readonly DelegateCommand<object> _AppendVariableCommand;
        private readonly DelegateCommand<object> _AppendFunctionCommand;
        private readonly DelegateCommand<object> _AppendSubstringCommand;
        private readonly DelegateCommand<string> _ControlKeyCommand;

        private bool _DisplayVariablePane;
        private bool _DisplayFunctionPane;
        private bool _DisplaySubstringPane;
        private bool _DisplayTextPane;
        #endregion

        #region fields
        /// <summary>
        /// Lazy, so GetFormula runs, and may write a new argument into the operation, only when the
        /// formula is first needed.
        /// </summary>
        private readonly Lazy<PropertyFormula> _Formula;
        #endregion
        
        #region constructors and destructor
        public PropertyStringExpressionTransformTemplate(ModelElementOperation<Property> item) : base(item)
        {
            _AppendTextCommand      = new DelegateCommand<object>(OnAppendText, x => true);
            _AppendOperatorCommand  = new DelegateCommand<string>(OnAppendOperator, x => true);
            _AppendVariableCommand  = new DelegateCommand<object>(OnAppendVariable, x => true);
            _AppendFunctionCommand  = new DelegateCommand<object>(OnAppendFunction, x => true);
            _AppendSubstringCommand = new DelegateCommand<object>(OnAppendSubstring, x => true);
            // Only the control-key command has a real guard. The append commands accept any
            // parameter and check their pane's command inside the handler instead.
            _ControlKeyCommand      = new DelegateCommand<string>(OnProcessControlKey, CanProcessControlKey);

            _Formula = new Lazy<PropertyFormula>(() => GetFormula(item));

            _Text = new Lazy<PropertyStringExpressionTextPaneModel>(() => new PropertyStringExpressionTextPaneModel(Formula));

            // Variable and function panes also get the property, which the variable list uses to
            // reach the other properties of its classifier.
            _Variables = new Lazy<PropertyStringExpressionVariableListViewModel>(() => new PropertyStringExpressionVariableListViewModel(Property, Formula));
            _Functions = new Lazy<FormulaFunctionPaneModel>(() => new FormulaFunctionPaneModel(Property, Formula));
            _Substring = new Lazy<PropertyStringExpressionSubstringPaneModel>(() => new PropertyStringExpressionSubstringPaneModel(Formula));

            // The editor opens on the variable pane; this setter also sets the other three flags
            // to false and raises all four notifications.
            DisplayVariablePane = true;
        }
        #endregion

        #region properties
        public string FormulaText
        {
            get { return Formula.Text; }
        }
        /// <summary>
        /// Exposed as the base pane type although the instance is the subclass that lists formula
        /// variables before unused properties.
        /// </summary>
        public FormulaVariablePaneModel Variables
        {
            get { return _Variables.Value; }
        }
        public FormulaFunctionPaneModel Functions
        {
            get { return _Functions.Value; }
        }
        public PropertyStringExpressionSubstringPaneModel Substring
        {
            get { return _Substring.Value; }
        }
        public PropertyStringExpressionTextPaneModel Text
        {
            get { return _Text.Value; }
        }
        public ICommand AppendTextCommand
        {
            get { return _AppendTextCommand; }
        }
        public ICommand AppendOperatorCommand
        {
            get { return _AppendOperatorCommand; }
        }
        public ICommand AppendVariableCommand
        {
            get { return _AppendVariableCommand; }
        }
        public ICommand AppendFunctionCommand
        {
            get { return _AppendFunctionCommand; }
        }
        public ICommand AppendSubstringCommand
        {
            get { return _AppendSubstringCommand; }
        }
        public ICommand ControlKeyCommand
        {
            get { return _ControlKeyCommand; }
        }
        /// <summary>
        /// Passes straight through to the formula, so the view's caret and the formula's insertion
        /// point are the same value.
        /// </summary>
        public int CaretIndex
        {
            get { return Formula.CaretIndex; }
            set { Formula.CaretIndex = value; }
        }
        /// <summary>
        /// A null or empty formula counts as parsable, so a blank formula is never reported as
        /// unparsable. Otherwise a new ModelerParser is created on each read.
        /// </summary>
        public bool IsParsable
        {
            get { return string.IsNullOrEmpty(FormulaText) || new ModelerParser().CanParse(Formula); }
        }
        /// <summary>
        /// The four flags act as a radio group: setting one true clears the other three, while
        /// setting one false sets the other three true. All four notifications are raised on each
        /// set, even when the value is unchanged.
        /// </summary>
        public bool DisplayVariablePane
        {
            get { return _DisplayVariablePane; }
            set
            {
                _DisplayVariablePane = value;
                _DisplayFunctionPane = !value;
                _DisplaySubstringPane = !value;
                _DisplayTextPane = !value;

                RaisePropertyChanged(() => DisplayVariablePane);
                RaisePropertyChanged(() => DisplayFunctionPane);
                RaisePropertyChanged(() => DisplaySubstringPane);
                RaisePropertyChanged(() => DisplayTextPane);
            }
        }
        public bool DisplayFunctionPane
        {
            get { return _DisplayFunctionPane; }
            set
            {
                _DisplayVariablePane = !value;
                _DisplayFunctionPane = value;
                _DisplaySubstringPane = !value;
                _DisplayTextPane = !value;

                RaisePropertyChanged(() => DisplayVariablePane);
                RaisePropertyChanged(() => DisplayFunctionPane);
                RaisePropertyChanged(() => DisplaySubstringPane);
                RaisePropertyChanged(() => DisplayTextPane);
            }
        }
        public bool DisplaySubstringPane
        {
            get { return _DisplaySubstringPane; }
            set
            {
                _DisplayVariablePane = !value;
                _DisplayFunctionPane = !value;
                _DisplaySubstringPane = value;
                _DisplayTextPane = !value;

                RaisePropertyChanged(() => DisplayVariablePane);
                RaisePropertyChanged(() => DisplayFunctionPane);
                RaisePropertyChanged(() => DisplaySubstringPane);
                RaisePropertyChanged(() => DisplayTextPane);
            }
        }
        public bool DisplayTextPane
        {
            get { return _DisplayTextPane; }
            set
            {
                _DisplayVariablePane = !value;
                _DisplayFunctionPane = !value;
                _DisplaySubstringPane = !value;
                _DisplayTextPane = value;

                RaisePropertyChanged(() => DisplayVariablePane);
                RaisePropertyChanged(() => DisplayFunctionPane);
                RaisePropertyChanged(() => DisplaySubstringPane);
                RaisePropertyChanged(() => DisplayTextPane);
            }
        }
        private Property Property
        {
            get { return Item.Target; }
        }
        private PropertyFormula Formula
        {
            get { return _Formula.Value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Reuses the formula stored under "Formula". If that argument is null or not a
        /// PropertyFormula, a new one is created and stored, so later reads see the same instance.
        /// The Property link is reset to the operation's target every time.
        /// </summary>
        private PropertyFormula GetFormula(ModelElementOperation<Property> transform)
        {
            PropertyFormula formula = transform.Arguments["Formula"] as PropertyFormula;
            if (formula == null)
            {
                formula = new PropertyFormula();
                transform.SetArgument("Formula", formula);
            }
            formula.Property = transform.Target;
            return formula;
        }

        /// <summary>
        /// The parameter is ignored; the text pane's command supplies what is appended. A non-empty
        /// formula gets " + " first, so each new piece is joined to what is there, while an empty
        /// formula gets no leading operator.
        /// </summary>
        private void OnAppendText(object text)
        {
            if (Text.AppendTextCommand.CanExecute(null))
            {
                if (!string.IsNullOrEmpty(Formula.Text))
                    Formula.Push(" + ");

                Text.AppendTextCommand.Execute(null);
                UpdateEditionStatus();
            }
        }
        /// <summary>
        /// Pushes the operator text as given, with no separator and no rebuild of the variable
        /// lists.
        /// </summary>
        private void OnAppendOperator(string text)
        {
            Formula.Push(text);
            UpdateEditionStatus();
        }
        /// <summary>
        /// After the variable pane adds its variable, the function and substring panes rebuild
        /// their variable lists from the changed formula. The variable pane is not rebuilt here.
        /// </summary>
        private void OnAppendVariable(object property)
        {
            if (Variables.AppendVariableCommand.CanExecute(null))
            {
                if (!string.IsNullOrEmpty(Formula.Text))
                    Formula.Push(" + ");

                Variables.AppendVariableCommand.Execute(null);
                Functions.Variables.Build();
                Substring.Variables.Build();
                UpdateEditionStatus();
            }
        }
        /// <summary>
        /// Only the variable pane's list is rebuilt after a function is appended.
        /// </summary>
        private void OnAppendFunction(object parameter)
        {
            if (Functions.AppendFunctionCommand.CanExecute(null))
            {
                if (!string.IsNullOrEmpty(Formula.Text))
                    Formula.Push(" + ");

                Functions.AppendFunctionCommand.Execute(null);
                Variables.Build();
                UpdateEditionStatus();
            }
        }
        /// <summary>
        /// As with functions, only the variable pane's list is rebuilt after a substring is
        /// appended.
        /// </summary>
        private void OnAppendSubstring(object property)
        {
            if (Substring.AppendSubstringCommand.CanExecute(null))
            {
                if (!string.IsNullOrEmpty(Formula.Text))
                    Formula.Push(" + ");

                Substring.AppendSubstringCommand.Execute(null);
                Variables.Build();
                UpdateEditionStatus();
            }
        }
        /// <summary>
        /// The parameter is a key name. Enum.IsDefined is case-sensitive, so a name in the wrong
        /// case is rejected before the case-insensitive Parse is reached. A refresh follows only
        /// when the key was consumed.
        /// </summary>
        private void OnProcessControlKey(string text)
        {
            if (Enum.IsDefined(typeof(Key), text) && OnHandleControlKey((Key)Enum.Parse(typeof(Key), text, true)))
                UpdateEditionStatus();
        }
        private bool CanProcessControlKey(string text)
        {
            return Enum.IsDefined(typeof(Key), text) && CanHandleControlKey((Key)Enum.Parse(typeof(Key), text, true));
        }

        /// <summary>
        /// Formula.UpdateMode is true while the notifications and the requery run, and is set back
        /// to false afterward. Whatever the formula does in that mode is therefore limited to
        /// changes made during this refresh.
        /// </summary>
        private void UpdateEditionStatus()
        {
            Formula.UpdateMode = true;

            RaisePropertyChanged(() => FormulaText);
            RaisePropertyChanged(() => CaretIndex);
            RaisePropertyChanged(() => IsParsable);

            // Availability of Back, Delete, Left and Right depends on the caret and text, so the
            // command is re-queried after every edit.
            _ControlKeyCommand.RaiseCanExecuteChanged();

            Formula.UpdateMode = false;
        }
        /// <summary>
        /// Rebuilds all three variable lists, because deleting text can remove a variable from the
        /// formula.
        /// </summary>
        private void UpdateVariableDisplay()
        {
            Variables.Build();
            Functions.Variables.Build();
            Substring.Variables.Build();
        }
        /// <summary>
        /// Returns true when the key was consumed, which makes the caller refresh. Back and Delete
        /// change the text and so rebuild the variable lists. The other keys only move the caret or
        /// toggle insert mode. Space is consumed with no change at all.
        /// </summary>
        public bool OnHandleControlKey(Key key)
        {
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
                default:
                    return false;
            }
        }
        /// <summary>
        /// Back, Delete, Left and Right ask the formula whether that edit or move is possible.
        /// Home, End, Insert and Space are always allowed. Any other key is refused, which disables
        /// the command.
        /// </summary>
        public bool CanHandleControlKey(Key key)
        {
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
                    return true;
                case Key.End:
                    return true;
                case Key.Home:
                    return true;
                case Key.Insert:
                    return true;
                default:
                    return false;
            }
        }
        #endregion
    }
}
