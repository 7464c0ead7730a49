/*
 * Exposes an add-rows trigger's settings for editing. RowCount, Random and AutoIncrement read and
 * write the trigger's "Count", "Random" and "AutoIncrement" arguments directly, without change
 * notification. WithAutoIncrement is computed once, at construction.
 */
using Inject.Models.Runtime;
using System.Linq;
using Framework.Reflection;

namespace Inject.Modules.Compiler.Presentation
{
    public class DataEntityAddRowsTriggerTemplate : MappingElementTriggerTemplate<DataEntity, DataEntityMapping>
    {
        private readonly bool _WithAutoIncrement;

        public int RowCount
        {
            get { return base.Item.GetArgument<int>("Count"); }
            set { base.Item.SetArgument("Count", value); }
        }

        public bool Random
        {
            get { return base.Item.GetArgument<bool>("Random"); }
            set { base.Item.SetArgument("Random", value); }
        }

        public bool AutoIncrement
        {
            get { return base.Item.GetArgument<bool>("AutoIncrement"); }
            set { base.Item.SetArgument("AutoIncrement", value); }
        }

        public bool WithAutoIncrement
        {
            get { return _WithAutoIncrement; }
        }

        public DataEntityAddRowsTriggerTemplate(MappingElementTrigger<DataEntity, DataEntityMapping> item) 
            : base(item)
        {
            // Element must be a DataEntityMapping, since the as cast otherwise gives null. The
            // flag is true only if some property is a primary key, auto-incremented and of an
            // integer type.
            _WithAutoIncrement = (item.Element as DataEntityMapping).Properties.Any(p => p.IsPrimaryKey && p.AutoIncrement && p.PropertyType.IsInteger());
        }
    }
}
