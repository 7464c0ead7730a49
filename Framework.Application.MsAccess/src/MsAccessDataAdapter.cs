using System;
using System.Data;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessDataAdapter : DbDataAdapter
    {
        #region Constructors

        public MsAccessDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Access takes no batches: the insert runs alone, then @@IDENTITY is read in the same
        /// transaction.
        /// </summary>
        protected override void ExecuteInsertWithIdentity(IDbCommand command, IItem item)
        {
            command.ExecuteNonQuery();
            using (IDbCommand identity = CreateCommand(command.Connection, command.Transaction))
            {
                identity.CommandText = "SELECT @@IDENTITY";
                SetIdentityKey(item, identity.ExecuteScalar());
            }
        }

        #endregion
    }
}
