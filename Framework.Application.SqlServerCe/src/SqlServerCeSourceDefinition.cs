/*
 * Creates a new SQL Server Compact database for a data source: the engine makes the empty
 * database, then the base runs the create commands for the source's tables.
 */
namespace Framework.Application.SqlServerCe
{
    using System.Data.SqlServerCe;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Application.SqlServerCe.Properties;

    public class SqlServerCeSourceDefinition : DbSourceDefinition
    {
        public SqlServerCeSourceDefinition(IDataSource element)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }

        public override bool CanCreate
        {
            get { return true; }
        }

        public override void Create()
        {
            // The connection string comes from a new builder for this element, and the table
            // commands run while the engine is still in scope.
            using (var engine = new SqlCeEngine(new SqlServerCeConnectionStringBuilder().Build(this.Element)))
            {
                engine.CreateDatabase();

                // Views are filtered out, so only entities with IsView false get create commands.
                this.Execute(
                    this.GetCreateCommandList(this.Element.GetEntities().Where(e => !e.IsView)),
                    Resources.DbDataDefinitionCreate);
            }
        }
    } // SqlServerCeSourceDefinition
} // Framework.Application.SqlServerCe
