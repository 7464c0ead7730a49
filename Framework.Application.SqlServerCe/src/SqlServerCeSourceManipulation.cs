/*
 * Applies data changes to a whole SQL Server Compact source; Delete empties each non-view table by
 * building one DELETE statement per table and handing the list to the base Execute.
 */
namespace Framework.Application.SqlServerCe
{
    using System.Collections.Generic;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Application.SqlServerCe.Properties;

    public class SqlServerCeSourceManipulation : DbSourceManipulation
    {
        public SqlServerCeSourceManipulation(IDataSource element, bool keepConnectionAlive)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder(), keepConnectionAlive)
        {
        }

        public SqlServerCeSourceManipulation(IDataSource element)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }

        /// <summary>
        /// Builds one statement per entity in enumeration order; for an entity the formatter
        /// renders as X the text is DELETE FROM X; and an empty sequence yields an empty list.
        /// </summary>
        private IEnumerable<string> GetDeleteCommandList(IEnumerable<IDataEntity> entities)
        {
            var commandList = new List<string>();

            foreach (var entity in entities)
            {
                commandList.Add(string.Format("DELETE FROM {0};", this.Formatter.Names.Format(entity)));
            }

            return commandList;
        }

        /// <summary>
        /// Rows are removed but table definitions stay; views are filtered out, so only tables get
        /// a DELETE.
        /// </summary>
        public override void Delete()
        {
            this.Execute(
                this.GetDeleteCommandList(this.Element.GetEntities().Where(e => !e.IsView)),
                Resources.DbDataManipulationDelete);
        }
    } // SqlServerCeSourceManipulation
} // Framework.Application.SqlServerCe
