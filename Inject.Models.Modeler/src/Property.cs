/*
 * A variable owned by a Classifier, carrying key, name, value, required and read-only flags, a
 * lookup collection and its own PropertyFormula. The copy constructor copies the flags, rebuilds
 * the lookups under the new property and clones the formula, pointing the clone at the copy. Move
 * and CanMove shift the property within its classifier's Properties list.
 */
using System;
using System.Xml.Serialization;
using Framework;
using Framework.Linq;
using Framework.Xml;
using Inject.Models;

namespace Inject.Models.Modeler
{
    public class Property : Value<Property>, IVariable, IMovable
    {
        private readonly LookupCollection _Lookups;

        [Stereotype]
        public override ValueType ValueType { get { return ValueType.Value; } }

        [Stereotype]
        public bool IsKey { get; set; }
        public bool IsName { get; set; }
        public bool IsValue { get; set; }
        public bool IsRequired { get; set; }
        public override bool IsReadOnly { get; set; }

        public LookupCollection Lookups { get { return _Lookups; } }

        [XmlElement("Formula")]
        public PropertyFormula Formula { get; set; }
        [XmlIgnore]
        public Classifier Classifier { get; set; }


        public Property()
        {
            // Starts with an empty formula, which PropertyCollection.InsertItem links and builds
            // when the property is added.
            Formula  = new PropertyFormula();

            _Lookups = new LookupCollection(this);
        }

        public Property(Property original)
            : base(original)
        {
            IsKey = original.IsKey;
            IsName = original.IsName;
            IsValue = original.IsValue;
            IsReadOnly = original.IsReadOnly;
            IsRequired = original.IsRequired;

            _Lookups = new LookupCollection(this, original.Lookups);

            Formula = original.Formula.Clone() as PropertyFormula;
            // Links the cloned formula to this copy. Classifier is not copied and stays unset
            // until PropertyCollection.InsertItem assigns it.
            Formula.Property = this;
        }
        
        public void Move(int increment)
        {
            var properties = this.Classifier.Properties;
            // Requires Classifier to be set. For example, index 2 with increment -1 moves the
            // property to index 1; call CanMove first so the target stays in range.
            var index = properties.IndexOf(this);
            
            properties.Move (index, index + increment);
        }
        
        public bool CanMove(int increment)
        {
            var properties = this.Classifier.Properties;
            
            // With 5 properties, the one at index 4 can move by -4 but not by +1, because 4 + 1 =
            // 5 is not below Count.
            if (increment < 0) {
                return properties.IndexOf (this) + increment >= 0;
            } else {
                return properties.IndexOf (this) + increment < properties.Count;
            }
        }
        
        protected override Property DoClone()
        {
            return new Property(this);
        }
    }
}
