/*
 * Base type for classifier operations such as Unpivot and Aggregation. The XmlInclude attributes
 * let XmlSerializer write and read those subtypes wherever a ClassifierOperation is declared.
 */
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    [XmlInclude(typeof(Unpivot))]
    [XmlInclude(typeof(Aggregation))]
    public class ClassifierOperation : ClassifierRelationship<ClassifierOperation>
    {
        public ClassifierOperation()
        {
        }

        public ClassifierOperation(ClassifierOperation original) : base(original)
        {
        }

        protected override ClassifierOperation DoClone()
        {
            return new ClassifierOperation(this);
        }
    }
}
