/*
 * An Aggregation is a classifier operation that owns a collection of Aggregate items and exposes a
 * shared All property that stands for a star source. When an Aggregate is inserted into the
 * collection, it is first detached from the Aggregation it points to and then pointed at the new
 * owner. AggregateAllowedOperators works out once, in its static constructor, which
 * AggregateOperator values apply to numeric, date-time and all other column types.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Reflection;

namespace Inject.Models.Modeler
{
    public class Aggregation : ClassifierOperation, IElement<Aggregation>, ICloneable<Aggregation>
    {
        private readonly AggregateCollection _Aggregates;
        public AggregateCollection Aggregates
        {
            get
            {
                return _Aggregates;
            }
        }

        /// <summary>
        /// This is one shared instance. Aggregate.From matches it by Uid, and it is not part of any
        /// classifier's Properties.
        /// </summary>
        public static readonly Property All = new Property()
        {
            Name = "*",
            Uid = Guid.Parse("121D86EE-1FC9-4734-B359-27E346259542"),
            DataType = DataType.Integer
        };

        public Aggregation()
        {
            _Aggregates = new AggregateCollection(this);
        }

        public Aggregation(Aggregation original)
            : base(original)
        {
            _Aggregates = new AggregateCollection(this, original.Aggregates);
        }

        /// <summary>
        /// Hides the base Clone so that it returns the derived type. DoClone gives base-typed
        /// callers the same copy.
        /// </summary>
        public new Aggregation Clone()
        {
            return new Aggregation(this);
        }

        protected override ClassifierOperation DoClone()
        {
            return new Aggregation(this);
        }
    }

    public class AggregateCollection : ElementCollection<Aggregation, Aggregate>
    {
        public AggregateCollection(Aggregation parent)
            : base(parent)
        {
        }

        public AggregateCollection(Aggregation parent, AggregateCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Aggregation parent, Aggregate item)
        {
            // Detaches the item from its previous owner's Aggregates before setting the
            // back-reference, so the old Aggregation no longer holds it.
            if (item.Aggregation != null) item.Aggregation.Aggregates.Remove(item);
            item.Aggregation = parent;
        }
    }

    public sealed class AggregateAllowedOperators
    {
        private static Dictionary<AllowedTypes, List<AggregateOperator>> _Operators = new Dictionary<AllowedTypes, List<AggregateOperator>>();

        /// <summary>
        /// The lists are built by removing entries from one working list and copying it at each
        /// stage. Numeric gets every operator except GroupBy, DateTime also drops Average and Sum,
        /// and String further drops Minimum and Maximum. Single throws if any named member is
        /// absent from the enum.
        /// </summary>
        static AggregateAllowedOperators()
        {
            var stringOperators = Enum.GetValues(typeof(AggregateOperator)).Cast<AggregateOperator>().ToList();
            stringOperators.Remove(stringOperators.Single(t => t == AggregateOperator.GroupBy));
            _Operators.Add(AllowedTypes.Numeric, new List<AggregateOperator>(stringOperators));
            stringOperators.Remove(stringOperators.Single(t => t == AggregateOperator.Average));
            stringOperators.Remove(stringOperators.Single(t => t == AggregateOperator.Sum));
            _Operators.Add(AllowedTypes.DateTime, new List<AggregateOperator>(stringOperators));
            stringOperators.Remove(stringOperators.Single(t => t == AggregateOperator.Minimum));
            stringOperators.Remove(stringOperators.Single(t => t == AggregateOperator.Maximum));
            _Operators.Add(AllowedTypes.String, new List<AggregateOperator>(stringOperators));
        }

        /// <summary>
        /// Numeric is tested before DateTime, and any type that matches neither gets the String
        /// list. The cached list instance itself is returned, so changes a caller makes to it show
        /// up in later calls.
        /// </summary>
        public static List<AggregateOperator> Select(Type type)
        {
            if (type.IsNumeric())
                return _Operators[AllowedTypes.Numeric];

            if (type.IsDateTime())
                return _Operators[AllowedTypes.DateTime];

            return _Operators[AllowedTypes.String];
        }

    }
}
