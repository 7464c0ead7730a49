using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    /// <summary>
    /// Serves as a base class for potentially implementing
    /// a provider's implementation of <see cref="IDataSourceCreator"/>  interface.
    /// </summary>
    public abstract class DbSourceDefinition : DbDataDefinition<IDataSource>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DbSourceDefinition"/> class.
        /// </summary>
        /// <param name="element">The element driving the connection string creation.</param>
        /// <param name="builder">An instance of <see cref="IConnectionStringBuilder" />  that is required. In most case use a <see cref="ConnectionStringBuilder" /> unless you don't want parameters sorting</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass through constructor injection. It is not mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance</param>
        public DbSourceDefinition(IDataSource element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : base(element, builder, formatter, false) { }

        /// <summary>
        /// Provides a virtual template method to override in derived implementations
        /// of <see cref="DbSourceDefinition"/> to format a connection string.
        /// </summary>
        /// <returns>The specified connection string.</returns>
        protected override string GetConnectionString()
        {
            // The connection is built from the server connection rather than the data source,
            // because the database may not exist yet.
            return Builder.Build(Element.GetConnection());
        }
        /// <summary>
        /// Returns the commands required to create all the entities of the specified <see cref="IDataSource"/>.
        /// </summary>
        /// <param name="entities">The sequence of <see cref="IDataEntity"/>
        /// to use to render the script required to create the database.</param>
        /// <returns>The sequence of commands required to create all the entities of the specified <see cref="IDataSource"/>.</returns>
        protected virtual IEnumerable<string> GetCreateCommandList(IEnumerable<IDataEntity> entities)
        {
            List<string> list = new List<string>();

            foreach (var entity in entities)
            {
                // One CREATE TABLE statement is built per entity, in the order the entities are
                // enumerated.
                list.Add(Formatter.BuildCreateStatement(entity));
            }

            return list;
        }
        /// <summary>
        /// Returns the string command text for the specified element.
        /// </summary>
        /// <param name="source">The element associated with the command to supply.</param>
        /// <returns>The string command text for the specified element.</returns>
        protected virtual string GetCreateCommandText(IDataSource source)
        {
            return String.Format("CREATE DATABASE {0};", Formatter.Names.Format(source));
        }
        /// <summary>
        /// Returns the drop command text for the specified element.
        /// </summary>
        /// <param name="source">The element associated with the command to supply.</param>
        /// <returns>The drop command text for the specified element.</returns>
        protected virtual string GetDropCommandText(IDataSource source)
        {
            return String.Format("DROP DATABASE {0};", Formatter.Names.Format(source));
        }

        /// <see cref="IDataDefinition.Create" />
        //------------------------ <IDataDefinition> --------------------------/
        public override void Create()
        {
            try
            {
                this.Trace(Element, Properties.Resources.DbDataDefinitionCreate, Element.Name);

                OpenConnection();

                IDbCommand command = CreateCommand();

                try
                {
                    command.CommandText = GetCreateCommandText(Element);
                    command.ExecuteNonQuery();

                    // The tables are created through a separate execution with keep-alive off,
                    // after the CREATE DATABASE statement has succeeded.
                    new DbCommandExecution(Element, Builder, Formatter, false).ExecuteNonQuery
                        (GetCreateCommandList(from e in Element.GetEntities() where e.IsView == false select e),
                        Properties.Resources.DbDataTablesCreate);

                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.Error(ex, Element, Properties.Resources.DbDataDefinitionCreate, Element.Name);
                throw;
            }
            finally
            {
                // The connection is always closed, whether the statement succeeded or failed.
                CloseConnection();
            }
        }
        /// <see cref="IDataDefinition.Drop" />
        public override void Drop()
        {
            try
            {
                this.Trace(Element, Properties.Resources.DbDataDefinitionDrop, Element.Name);

                OpenConnection();

                IDbCommand command = CreateCommand();

                try
                {
                    command.CommandText = GetDropCommandText(Element);
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.Error(ex, Element, Properties.Resources.DbDataDefinitionDrop, Element.Name);
                throw;
            }
            finally
            {
                CloseConnection();
            }
        }
        //------------------------ </IDataDefinition> -------------------------/
    }
}
