using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;
using CommonServiceLocator;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// One aggregate row: a source property, an operator and a target property.
    /// </summary>
    [DisplayName("Aggregate")]
    public class AggregateDescriptor : ModelElementDescriptor<Aggregate>, IPropertySelector
    {
        [Editor(typeof(FromPropertyComboBoxEditor), typeof(FromPropertyComboBoxEditor))]
        [Category("Operation")]
        public Property From
        {
            get { return Item.From; }
            set
            {
                if (Item.From != value)
                {
                    Item.From = value;
                    // Name is refreshed before change notification so the sheet shows the new
                    // label along with the new value.
                    Update();
                    NotifyPropertyChanged(() => From);
                }
            }
        }
        [Category("Operation")]
        [Editor(typeof(OperatorComboBoxEditor), typeof(OperatorComboBoxEditor))]
        public AggregateOperator Operator
        {
            get { return Item.Operator; }
            set
            {
                if (Item.Operator != value)
                {
                    Item.Operator = value;
                    NotifyPropertyChanged(() => Operator);

                    // Choosing Count forces the source to Aggregation.All, which also renames the
                    // aggregate through the From setter.
                    if (value == AggregateOperator.Count)
                    {
                        From = Aggregation.All;
                    }
                }
            }
        }
        [Editor(typeof(ToPropertyComboBoxEditor), typeof(ToPropertyComboBoxEditor))]
        [Category("Operation")]
        public Property To
        {
            get { return Item.To; }
            set
            {
                if (Item.To != value)
                {
                    Item.To = value;
                    Update();
                    NotifyPropertyChanged(() => To);
                }
            }
        }
        public AggregateDescriptor(Aggregate aggregate)
            : base(aggregate)
        {
        }
        public AggregateDescriptor()
            : this(AggregateFactory.Create())
        {
        }
        protected void Update()
        {
            if (Item.From != null && Item.To != null)
            {
                Name = string.Format("{0}/{1}", Item.From.Name, Item.To.Name);
            }
            else if (Item.From != null)
            {
                Name = Item.From.Name;
            }
            else if (Item.To != null)
            {
                Name = Item.To.Name;
            }
        }
        public void SetAggregation(Aggregation aggregation)
        {
            aggregation.Aggregates.Add(Item);
        }
        public List<object> GetOperators()
        {
            var operators = new List<object>();

            // Once the operator is Count, it is the only choice offered, so the operator cannot be
            // changed away from Count through this list.
            if (Item.Operator == AggregateOperator.Count)
            {
                operators.Add(AggregateOperator.Count);
            }
            else
            {
                //Use the special value property for dealing with converting to know data types
                //from non-known data types.

                if (Item.From != null)
                {
                    // Allowed operators depend on the converted data type of the source; with no
                    // source, the set for object is used.
                    operators.AddRange(AggregateAllowedOperators.Select(DataTypeConverter.Convert(Item.From)).Cast<System.Enum>());
                }
                else
                {
                    operators.AddRange(AggregateAllowedOperators.Select(typeof(object)).Cast<System.Enum>());
                }
            }

            return operators;
        }
        public List<object> GetFromProperties()
        {
            //If this is the default aggregate node then return the all property.
            if (Item.FromUid == Aggregation.All.Uid)
            {
                return new List<object> { Aggregation.All };
            }

            //Otherwise return the properties on the from classifier of the aggregation for
            //the aggregate.
            return Item.Aggregation.From != null ? new List<object>(Item.Aggregation.From.Properties) : null;
        }
        public List<object> GetToProperties()
        {
            //If the from property is not set, then any properties in the aggregation can
            //goto the to.
            if (Item.From == null)
            {
                return new List<object>(Item.Aggregation.To.Properties);
            }

            //If the from property is numeric, then it can only be directed to numeric
            //properties.
            if (Item.From.IsNumeric())
            {
                return new List<object>(Item.Aggregation.To.Properties.Where(p => p.IsNumeric()).ToList());
            }

            //If the from property is a date time, then it can only be directed to date time
            //properties.
            if (Item.From.IsDateTime())
            {
                return new List<object>(Item.Aggregation.To.Properties.Where(p => p.IsDateTime()).ToList());
            }

            //Default; return every property.
            return new List<object>(Item.Aggregation.To.Properties);
        }
        public object Clone()
        {
            //Hack: No need to deep copy i think, just return a new one.
            return new AggregateDescriptor(Item);
        }
    }
}
