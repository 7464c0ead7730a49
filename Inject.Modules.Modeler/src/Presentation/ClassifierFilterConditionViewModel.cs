#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Framework;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Framework.Reflection;
using Property = Inject.Models.Modeler.Property;

using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Modeler.Integration;

using Microsoft.Practices.Prism.Commands;

#endregion

namespace Inject.Modules.Modeler.Presentation
{

    #region ClassifierFilterConditionViewModel Class

    /// <summary>
    /// ClassifierFilterConditionViewModel class.
    /// </summary>
    public class ClassifierFilterConditionViewModel : ListViewItemModel<ConditionExpression>, ITypeAdapter
    {

        #region Nested Classes

        #endregion

        #region Public Events

        #endregion

        #region Private Fields

        /// <summary>
        /// Raised by the variable editor; it only re-notifies Variable and Value so the row
        /// redraws.
        /// </summary>
        private readonly DelegateCommand<object> _EditVariableCommand;
        /// <summary>
        /// Enum value paired with display text, built once per row from ConjunctionType and
        /// OperatorType.
        /// </summary>
        private readonly List<Tuple<Enum, string>> _Conjunctions;
        private readonly List<Tuple<Enum, string>> _Operators;
        private readonly Classifier _Classifier;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassifierFilterConditionViewModel"/> class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="classifier">
        /// The classifier.
        /// </param>
        public ClassifierFilterConditionViewModel(ConditionExpression item, Classifier classifier)
            : base(item)
        {
            _Classifier = classifier;
            _Conjunctions = EnumCollection.ToList(typeof(ConjunctionType));
            _Operators = EnumCollection.ToList(typeof(OperatorType));
            _EditVariableCommand = new DelegateCommand<object>(OnEditVariable);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and sets value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public object Value
        {
            get { return Item.Value; }
            set
            {
                // A literal value replaces any variable, so a condition holds either a value or a
                // variable, not both.
                if (Item.Value != value)
                {
                    Item.Value = value;
                    Item.Variable = null;
                }
            }
        }

        /// <summary>
        /// Gets and sets null.
        /// </summary>
        /// <value>
        /// The null.
        /// </value>
        public bool Null
        {
            get { return Item.Null; }
            set
            {
                // Null can only be toggled when the property's target type is string; for other
                // types the assignment is silently ignored.
                if (Item.Null != value && TargetType == typeof(string))
                {
                    Item.Null = value;
                    // Switching Null clears the literal, so Value must be re-notified for the
                    // editor to empty.
                    Item.Value = null;
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Gets variable.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        public ConditionVariable Variable
        {
            // With no stored variable a fresh one is built from the current Property on every
            // read, so edits to it are not kept unless the editor stores it in Item.Variable.
            get { return Item.Variable == null ? ConditionVariableFactory.Create(Property) : Item.Variable; }
        }

        /// <summary>
        /// Gets edit variable command.
        /// </summary>
        /// <value>
        /// The edit variable command.
        /// </value>
        public ICommand EditVariableCommand
        {
            get { return _EditVariableCommand; }
        }

        /// <summary>
        /// Gets and sets conjunction.
        /// </summary>
        /// <value>
        /// The conjunction.
        /// </value>
        public Tuple<Enum, string> Conjunction
        {
            get { return _Conjunctions.SingleOrDefault(e => (ConjunctionType)e.Item1 == Item.Conjunction); }
            set
            {
                // IndexOf relies on Item still being in its filter; a detached condition gives -1
                // and the change is ignored.
                var index = Item.Filter.Conditions.IndexOf(Item);
                var conjunctionType = (ConjunctionType)value.Item1;

                // The first condition (index 0) takes no conjunction, and None cannot be chosen
                // later, so the first row never joins and later rows always do.
                if (Item.Conjunction != conjunctionType && index > 0 && conjunctionType != ConjunctionType.None)
                {
                    Item.Conjunction = (ConjunctionType)value.Item1;
                    RaisePropertyChanged(() => Conjunction);
                    // The conjunction changes how the whole filter reads, so the list is asked to
                    // refresh, not just this row.
                    RefreshRequestEvent.RaiseEvent(Item);
                }
            }
        }

        /// <summary>
        /// Gets conjunction text.
        /// </summary>
        /// <value>
        /// The conjunction.
        /// </value>
        public string ConjunctionText
        {
            get { return Conjunction == null ? string.Empty : Conjunction.Item2; }
        }

        /// <summary>
        /// Gets and sets operator.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public Tuple<Enum, string> Operator
        {
            // Returns null if Item.Operator has no entry in OperatorType's list; OperatorText then
            // shows an empty string.
            get { return _Operators.SingleOrDefault(e => (OperatorType)e.Item1 == Item.Operator); }
            set
            {
                // Unlike the other setters this one does not compare first, so setting the same
                // operator still raises a refresh.
                Item.Operator = (OperatorType)value.Item1;
                RaisePropertyChanged(() => Operator);
                RefreshRequestEvent.RaiseEvent(Item);
            }
        }

        /// <summary>
        /// Gets operator text.
        /// </summary>
        /// <value>
        /// The operator.
        /// </value>
        public string OperatorText
        {
            get { return Operator == null ? string.Empty : Operator.Item2; }
        }

        /// <summary>
        /// Gets and sets property.
        /// </summary>
        /// <value>
        /// The property.
        /// </value>
        public Property Property
        {
            // Null when the condition's property Uid no longer exists on the classifier.
            get { return Properties.SingleOrDefault(p => p.Uid == Item.Property); }
            set
            {
                // value must not be null; the Uid is read before any check.
                if (Item.Property != value.Uid)
                {
                    Item.Property = value.Uid;
                    // A new property resets Null and sets the value to the default of the
                    // property's data type so the old value never outlives a type change.
                    Item.Null = false;
                    Item.Value = DataTypeConverter.Convert(value.DataType).GetDefault();
                    RaisePropertyChanged(() => Value);
                    RaisePropertyChanged(() => Null);
                    RefreshRequestEvent.RaiseEvent(Item);
                }
            }
        }

        /// <summary>
        /// Gets target type.
        /// </summary>
        /// <value>
        /// The target type.
        /// </value>
        public Type TargetType
        {
            // Falls back to the Object data type while no property is matched, so editors still
            // get a type.
            get { return DataTypeConverter.Convert(Property == null ? DataType.Object : Property.DataType); }
        }

        /// <summary>
        /// Gets properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public PropertyCollection Properties
        {
            // The property list comes from the classifier passed to the constructor, which must
            // not be null.
            get { return _Classifier.Properties; }
        }

        #endregion

        #region Public Methods

        #endregion

        #region Protected Methods

        /// <summary>
        /// On edit variable.
        /// </summary>
        /// <param name="var">
        /// The var.
        /// </param>
        protected virtual void OnEditVariable(object var)
        {
            RaisePropertyChanged(() => Variable);
            RaisePropertyChanged(() => Value);
        }

        /// <summary>
        /// On delete.
        /// </summary>
        /// <param name="var">
        /// The var.
        /// </param>
        protected override void OnDelete(object var)
        {
            // Only the model's filter is changed here; the row's removal from the list is left to
            // the refresh that follows.
            Item.Filter.Conditions.Remove(Item);
        }

        #endregion

        #region Private Methods

        #endregion

    }

    #endregion

}
