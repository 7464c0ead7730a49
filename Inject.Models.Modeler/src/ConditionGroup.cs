using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class ConditionGroup : Condition
    {
        private readonly ObservableList<Condition> _Conditions;

        public ObservableList<Condition> Conditions
        {
            get
            {
                return _Conditions;
            }
        }

        public ConditionGroup()
        {
            _Conditions = new ObservableList<Condition>();
        }

        /// <summary>
        /// The group's own conjunction is copied and children are cloned deeply, but their filter
        /// is not reassigned, as this list does no bookkeeping.
        /// </summary>
        protected ConditionGroup(ConditionGroup original)
            : base(original)
        {
            _Conditions = new ObservableList<Condition>();
            foreach (Condition condition in original.Conditions)
                _Conditions.Add(condition.Clone());
        }

        public override Condition Clone()
        {
            return new ConditionGroup(this);
        }
    }
}
