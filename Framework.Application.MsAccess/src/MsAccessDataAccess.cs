/*
 * Gives generic data access the MS Access connection string builder and query builder.
 */
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessDataAccess : DbDataAccess
    {
        public MsAccessDataAccess(IDataEntity entity)
            : base(entity, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }
    }
}
