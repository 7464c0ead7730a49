/*
 * Define a MS Access table: each constructor hands the base fresh MS Access connection string and
 * query builders, and CanCreate reports true.
 */
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// Define a MS Access file database table.
    /// </summary>
    public class MsAccessEntityDefinition : DbEntityDefinition
    {
        #region Constructors
        
        /// <summary>
        /// keepConnectionAlive is only forwarded to the base; the other overload omits it and uses
        /// the matching base constructor.
        /// </summary>
        public MsAccessEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
            : base(entity, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder(), keepConnectionAlive)
        { }

        public MsAccessEntityDefinition(IDataEntity entity)
            : base(entity, new MsAccessConnectionStringBuilder(), new MsAccessQueryBuilder())
        { }

        #endregion

        #region Public Properties

        public override bool CanCreate { get { return true; } }

        #endregion
    }
}
