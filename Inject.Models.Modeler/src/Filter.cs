/*
 * A Filter owns a ConditionCollection parented to itself. The protected copy constructor, reached
 * through DoClone, builds a new collection from the original's conditions, with the copy as its
 * parent.
 */
namespace Inject.Models.Modeler
{
    public class Filter : Element<Filter>
    {
        private readonly ConditionCollection _Conditions;
        public ConditionCollection Conditions
        {
            get
            {
                return _Conditions;
            }
        }

        public Filter()
        {
            _Conditions = new ConditionCollection(this);
        }

        protected Filter(Filter original) : base(original)
        {
            _Conditions = new ConditionCollection(this, original.Conditions);
        }

        protected override Filter DoClone()
        {
            return new Filter(this);
        }
    }
}
