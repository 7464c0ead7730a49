/*
 * Define a MS Access database file source by giving the base new MS Access connection string and
 * query builders.
 */
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// Define a MS Access file database.
    /// </summary>
    public class MsAccessSourceDefinition : DbSourceDefinition
    {
        #region Constructors

        public MsAccessSourceDefinition(IDataSource element)
            : base(element, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }

        #endregion
    }
}
