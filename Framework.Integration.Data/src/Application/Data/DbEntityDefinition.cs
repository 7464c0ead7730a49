namespace Framework.Application.Data
{
    /// <summary>
    /// Serves as a base class for potentially implementing
    /// a provider's implementation of <see cref="IDataEntityCreator"/>  interface.
    /// </summary>
    public abstract class DbEntityDefinition : DbDataDefinition<IDataEntity>
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="DbEntityDefinition"/> class.
        /// </summary>
        /// <param name="entity">The entity driving the connection string creation.</param>
        /// <param name="builder">An instance of <see cref="IConnectionStringBuilder" />  that is required. In most case use a <see cref="ConnectionStringBuilder" /> unless you don't want parameters sorting</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass through constructor injection. It is not mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance</param>
        /// <param name="keepConnectionAlive">True if the connection and transaction should be kept alive after execution; false otherwise.</param>
        public DbEntityDefinition(IDataEntity entity, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
            : base(entity, builder, formatter, keepConnectionAlive) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="DbEntityDefinition"/> class.
        /// </summary>
        /// <param name="entity">The entity driving the connection string creation.</param>
        /// <param name="builder">An instance of <see cref="IConnectionStringBuilder" />  that is required. In most case use a <see cref="ConnectionStringBuilder" /> unless you don't want parameters sorting</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass through constructor injection. It is not mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance</param>
        public DbEntityDefinition(IDataEntity entity, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : base(entity, builder, formatter)
        { }

        /// <summary>
        /// Returns the text for the create command.
        /// </summary>
        /// <param name="entity">The entity concerned by the create command.</param>
        /// <returns>The create command text for the specified entity.</returns>
        protected virtual string GetCreateCommandText(IDataEntity entity)
        {
            // Creating an entity adds its columns to an existing table instead of creating the
            // table.
            return Formatter.BuildAddColumnStatement(entity);
        }
        /// <summary>
        /// Returns the text for the drop command.
        /// </summary>
        /// <param name="entity">The entity concerned by the drop command.</param>
        /// <returns>The drop command text for the specified entity.</returns>
        protected virtual string GetDropCommandText(IDataEntity entity)
        {
            // Dropping an entity drops its columns, not the table.
            return Formatter.BuildDropColumnStatement(entity);
        }

        /// <see cref="IDataDefinition.Create" />
        //------------------ <IDataDefinition> --------------------/
        public override void Create()
        {
            // The generated statement and a resource message are passed to Execute.
            Execute(GetCreateCommandText(Element), Properties.Resources.DbDataDefinitionCreate);
        }
        /// <see cref="IDataDefinition.Drop" />
        public override void Drop()
        {
            // The drop statement is built from the same property list as the add statement.
            Execute(GetDropCommandText(Element), Properties.Resources.DbDataDefinitionDrop);
        }
        //------------------ </IDataDefinition> -------------------/
    }
}
