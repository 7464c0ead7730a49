namespace Framework.Application.SqlServerCe
{
    using System;
    using System.Data;
    using Framework.Application.Data;

    public class SqlServerCeDataAdapter : DbDataAdapter
    {
        public SqlServerCeDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }

        /// <summary>
        /// Compact takes no batches: the insert runs alone, then @@IDENTITY is read in the same
        /// transaction.
        /// </summary>
        protected override void ExecuteInsertWithIdentity(IDbCommand command, IItem item)
        {
            command.ExecuteNonQuery();
            using (IDbCommand identity = this.CreateCommand(command.Connection, command.Transaction))
            {
                identity.CommandText = "SELECT @@IDENTITY";
                this.SetIdentityKey(item, identity.ExecuteScalar());
            }
        }
    } // SqlServerCeDataAdapter
} // Framework.Application.SqlServerCe
