using Framework.Application.Data;

namespace Framework.Application.Oracle
{
    /// <summary>
    /// Provide Oracle database definition.
    /// </summary>
    public class OracleSourceDefinition : DbSourceDefinition
    {
        /// <summary>
        /// Initiate an Oracle database definition.
        /// </summary>
        /// <param name="element">Data source reference.</param>
        public OracleSourceDefinition(IDataSource element)
            : base(element, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
        {
        }
    }
}
