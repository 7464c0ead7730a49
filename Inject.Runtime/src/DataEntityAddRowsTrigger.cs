/*
 * Trigger bound to the Create task at the Insertion event that adds rows to an entity's table. The
 * row count, the random flag and the auto-increment flag fixed at construction are passed to a
 * DataEntityRowGenerator built over the entity and the data context.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class DataEntityAddRowsTrigger : Trigger<DataEntity>
    {
        private readonly Int32 _Count;

        private readonly Boolean _Random;

        private readonly Boolean _AutoIncrement;

        private Int32 Count { get { return _Count; } }

        private Boolean Random { get { return _Random; } }

        private Boolean AutoIncrement { get { return _AutoIncrement; } }

        /// <summary>
        /// The task and event are fixed here, not chosen by the caller.
        /// </summary>
        public DataEntityAddRowsTrigger(String label, Int32 priority, DataEntity entity, Int32 count, Boolean random, Boolean autoIncrement) : base(entity, TriggerTask.Create, TriggerEvent.Insertion, label, priority)
        {
            _Count = count;
            _Random = random;
            _AutoIncrement = autoIncrement;
        }

        protected override void Action(DataEntity entity, Object sender, Object arg)
        {
            // Any arg that is not an IDataContext<Guid> is ignored, and no rows are added.
            IDataContext<Guid> context = arg as IDataContext<Guid>;

            if (context != null)
            {
                new DataEntityRowGenerator(entity, context).AddRows(Count, Random, AutoIncrement);
            }
        }
    }
}
