/*
 * Represents filter conditions as a tree: plain conditions carry only a conjunction, expressions
 * compare a property with a value or a variable, and groups nest further conditions. Conditions
 * are cloned through the virtual Clone, so copies keep their runtime type, while the Filter
 * back-reference is never copied. DataConditionCollection is the list owned by a DataFilter
 * parent. It sets Filter on inserted conditions, turns None into And for later inserts, and clears
 * the conjunction of a condition that becomes first through a removal.
 */
using System.Xml.Serialization;
using Framework;
using Framework.Collections;

namespace Inject.Models.Runtime
{
    [XmlInclude(typeof(DataConditionExpression))]
    [XmlInclude(typeof(DataConditionGroup))]
    public class DataCondition : ICloneable<DataCondition>
    {
        public ConjunctionType Conjunction { get; set; }

        /// <summary>
        /// Not serialized and not copied by Clone; DataConditionCollection sets it on insert.
        /// </summary>
        [XmlIgnore]
        public DataFilter Filter { get; set; }

        protected DataCondition(DataCondition original)
        {
            Conjunction = original.Conjunction;
        }

        public DataCondition()
        {}

        public virtual DataCondition Clone()
        {
            return new DataCondition(this);
        }
    }

    public class DataConditionExpression : DataCondition
    {
        private object _Value;

        public OperatorType Operator { get; set; }

        public string Property { get; set; }

        /// <summary>
        /// A variable's value wins whenever the variable returns non-null; otherwise, or with no
        /// variable, the stored value is returned. The setter only writes the stored value, so that
        /// value stays hidden while the variable yields something.
        /// </summary>
        public object Value
        {
            get
            {
                if (Variable != null)
                {
                    var value = Variable.GetValue();

                    if (value == null)
                    {
                        return _Value;
                    }
                    
                    return value;
                }

                return _Value;
            }

            set { _Value = value; }
        }

        public bool Null { get; set; }

        public ConditionVariable Variable { get; set; }

        /// <summary>
        /// Value is copied through the getter, so the clone stores the resolved value. If the
        /// variable currently yields 5 while the stored value is 3, the clone's stored value
        /// becomes 5. The clone is given the original's Variable.
        /// </summary>
        protected DataConditionExpression(DataConditionExpression original)
            : base(original)
        {
            Variable = original.Variable;
            Operator = original.Operator;
            Property = original.Property;
            Value = original.Value;
            Null = original.Null;
        }

        public DataConditionExpression()
        { }

        public override DataCondition Clone()
        {
            return new DataConditionExpression(this);
        }
    }

    public class DataConditionCollection : ObservableList<DataCondition>
    {
        private readonly DataFilter _Parent;

        [XmlIgnore]
        protected DataFilter Parent
        {
            get { return _Parent; }
        } 

        public DataConditionCollection(DataFilter parent)
        {
            _Parent = parent;
        }

        public DataConditionCollection(DataFilter parent, DataConditionCollection original)
            : this(parent)
        {
            CopyFrom(original);
        }

        /// <summary>
        /// Items are added through Add, so each clone passes through InsertItem and is pointed at
        /// this collection's parent.
        /// </summary>
        private void CopyFrom(DataConditionCollection original)
        {
            foreach (var item in original)
            {
                Add(item.Clone());
            }
        }

        /// <summary>
        /// Null items are stored but left untouched. An item inserted after position 0 with no
        /// conjunction gets And, so appending B(None) after A gives A, B(And).
        /// </summary>
        protected override void InsertItem(int index, DataCondition item)
        {
            base.InsertItem(index, item);

            if (item != null)
            {
                item.Filter = Parent;

                if (index > 0)
                {
                    if (item.Conjunction == ConjunctionType.None)
                    {
                        item.Conjunction = ConjunctionType.And;
                    }
                }
            }
        }

        /// <summary>
        /// When the first condition is removed, the new first one loses its conjunction: removing A
        /// from A, B(And), C(Or) leaves B(None), C(Or).
        /// </summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            if (index == 0 && Count > 0)
            {
                this[0].Conjunction = ConjunctionType.None;
            }
        }
    }

    /// <summary>
    /// A nested group keeps its children in a plain ObservableList, so they get no Filter reference
    /// and no conjunction defaults from DataConditionCollection.
    /// </summary>
    public class DataConditionGroup : DataCondition
    {
        private readonly ObservableList<DataCondition> _Conditions; 

        public ObservableList<DataCondition> Conditions
        {
            get { return _Conditions; }
        }

        public DataConditionGroup()
        {
            _Conditions = new ObservableList<DataCondition>();
        }

        /// <summary>
        /// Each child is cloned through its own Clone, so nested groups and expressions are copied
        /// all the way down.
        /// </summary>
        protected DataConditionGroup(DataConditionGroup original)
            : base(original)
        {
            _Conditions = new ObservableList<DataCondition>();

            foreach (var condition in original.Conditions)
            {
                _Conditions.Add(condition.Clone());
            }
        }

        public override DataCondition Clone()
        {
            return new DataConditionGroup(this);
        }
    }
}
