/*
 * Data view adapter for MS Access, handing the base a fresh connection string builder and name
 * formatter.
 */
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public sealed class MsAccessDataViewAdapter : DbDataViewAdapter
    {
        #region Constructors

        public MsAccessDataViewAdapter(IDataEntity entity)
            : base(entity, new MsAccessConnectionStringBuilder(), new MsAccessNameFormatter())
        { }

        #endregion
    }
}
