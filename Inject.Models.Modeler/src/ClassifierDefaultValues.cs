/*
 * Holds a classifier's default values as PropertyValue entries keyed by Guid. Cloning builds a new
 * PropertyValueCollection from the original's Values instead of sharing the same instance.
 */
namespace Inject.Models.Modeler
{
    public class ClassifierDefaultValues : Element<ClassifierDefaultValues>
    {
        private readonly PropertyValueCollection _Values;
        public PropertyValueCollection Values
        {
            get
            {
                return _Values;
            }
        }

        public ClassifierDefaultValues()
        {
            _Values = new PropertyValueCollection();
        }

        protected ClassifierDefaultValues(ClassifierDefaultValues original) : base(original)
        {
            _Values = new PropertyValueCollection(original.Values);
        }

        protected override ClassifierDefaultValues DoClone()
        {
            return new ClassifierDefaultValues(this);
        }
    }
}
