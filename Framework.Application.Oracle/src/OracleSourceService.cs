using Framework.Application.Data;

namespace Framework.Application.Oracle
{
    /// <summary>
    /// Provide Oracle database service.
    /// </summary>
    public class OracleSourceService : DbDataSourceService
    {
        /// <summary>
        /// Create a new Oracle database definition.
        /// </summary>
        /// <param name="source">Data source reference.</param>
        /// <returns>Returns database definition with Oracle implementation.</returns>
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            // Each call returns a new definition bound to the given source.
            return new OracleSourceDefinition(source);
        }

        /// <summary>
        /// Create a new Oracle database manipulation.
        /// </summary>
        /// <param name="source">Data source reference.</param>
        /// <returns>Returns database manipulation with Oracle implementation.</returns>
        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            // Uses the constructor without keepConnectionAlive, so the base class default applies.
            return new OracleSourceManipulation(source);
        }
    }
}
