using System.Linq;
using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Class in the model, owning its properties and tables.
    /// </summary>
    public class Classifier : ModelElement<Classifier>, IModelClassifier, IMovable
    {
        readonly PropertyCollection _Properties;
        readonly TableCollection  _Tables;

        public Classifier()
        {
            _Properties = new PropertyCollection(this);
            _Tables   = new TableCollection(this);
        }

        protected Classifier(Classifier original) : base(original)
        {
            _Properties = new PropertyCollection(this, original.Properties);
            _Tables     = new TableCollection(this, original.Tables);
        }

        public EntityType EntityType
        {
            get { return EntityType.Class; }
        }

        public PropertyCollection Properties
        {
            get { return _Properties; }
        }

        public TableCollection Tables
        {
            get { return _Tables; }
        }

        [XmlIgnore]
        public Model Model { get; set; }

        /// <summary>
        /// Uids of properties flagged as keys, in property order.
        /// </summary>
        public System.Guid[] GetKeys()
        {
            return Properties.Where(p => p.IsKey).Select(p => p.Uid).ToArray();
        }

        public void Move(int increment)
        {
            ClassifierCollection classifiers = Model.Classifiers;

            int classifierIndex = classifiers.IndexOf(this);

            classifiers.Move(classifierIndex, classifierIndex + increment);
        }

        /// <summary>
        /// Needs Model set; true while the moved index stays within the collection.
        /// </summary>
        public bool CanMove(int increment)
        {
            ClassifierCollection classifiers = Model.Classifiers;

            int index = classifiers.IndexOf(this) + increment;

            return increment < 0 ? index >= 0 : index < classifiers.Count;
        }

        protected override Classifier DoClone()
        {
            return new Classifier(this);
        }
    }
}
