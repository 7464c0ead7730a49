using System.Xml.Serialization;
using System;
using Framework;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Base of filter conditions; XmlInclude lets groups and expressions serialize through a
    /// Condition-typed member.
    /// </summary>
    [XmlInclude(typeof(ConditionGroup))]
    [XmlInclude(typeof(ConditionExpression))]
    public class Condition : ICloneable<Condition>
    {
        /// <summary>
        /// Copies only the conjunction; Filter is left unset on the copy.
        /// </summary>
        protected Condition(Condition original)
        {
            Conjunction     = original.Conjunction;
        }

        public Condition()
        {

        }

        public ConjunctionType Conjunction { get; set; }

        [XmlIgnore]
        public Filter Filter { get; set; }

        public virtual Condition Clone()
        {
            return new Condition(this);
        }
    }
}
