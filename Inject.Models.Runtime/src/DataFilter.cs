/*
 * Holds a filter's condition list, created with the filter as its parent. The copy constructor
 * gives the copy its own list, filled from the original's conditions, and DoClone sends base-typed
 * cloning through it.
 */
using System.Xml.Serialization;

using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class DataFilter : Element<DataFilter>
    {
        private readonly DataConditionCollection _Conditions;

        public DataConditionCollection Conditions
        {
            get { return _Conditions; }
        }

        public DataFilter()
        {
            _Conditions = new DataConditionCollection(this);
        }

        protected DataFilter(DataFilter original) : base(original)
        {
            _Conditions = new DataConditionCollection(this, original.Conditions);
        }

        protected override DataFilter DoClone()
        {
            return new DataFilter(this);
        }
    }
}
