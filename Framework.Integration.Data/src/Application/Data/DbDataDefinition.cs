using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    /// <summary>
    /// Serves as a base class for implementing a data definition supported by a database provider.
    /// </summary>
    /// <typeparam name="T">The type of element involved in the data definition. (DataEntity, DataSource, etc.)</typeparam>
    /// <remarks>
    /// Default formatting strategy is to use <see cref="INameFormatter" /> encapsulated by the provider, this can be overriden.
    /// </remarks>
    public abstract class DbDataDefinition<T> : DbDataTransaction<T>, IDataDefinition
        where T : IDataSourceElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataDefinition{T}"/> class.
        /// </summary>
        /// <param name="element">The data element driving the connection string creation.</param>
        /// <param name="builder">An instance of <see cref="IConnectionStringBuilder" />  that is required. In most case use a <see cref="ConnectionStringBuilder" /> unless you don't want parameters sorting</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass through constructor injection. It is not mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance</param>
        /// <param name="keepConnectionAlive">True if the connection and transaction should be kept alive after execution; false otherwise.</param>
        protected DbDataDefinition(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
            : base(element, builder, formatter, keepConnectionAlive) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataDefinition{T}"/> class.
        /// </summary>
        /// <param name="element">The data element driving the connection string creation.</param>
        /// <param name="builder">An instance of <see cref="IConnectionStringBuilder" />  that is required. In most case use a <see cref="ConnectionStringBuilder" /> unless you don't want parameters sorting</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass through constructor injection. It is not mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance</param>
        protected DbDataDefinition(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : this(element, builder, formatter, true) { }

        /// <see cref="IDataDefinition.Create" />
        //---------------------- <IDataDefinition> ------------------------/
        public abstract void Create();
        /// <see cref="IDataDefinition.Drop" />
        public abstract void Drop();

        /// <see cref="IDataDefinition.CanCreate" />
        public virtual bool CanCreate
        {
            // Both flags default to false; derived classes must override them to report that they
            // support creating or dropping.
            get { return false; }
        }
        /// <see cref="IDataDefinition.CanDrop" />
        public virtual bool CanDrop
        {
            get { return false; }
        }
        //---------------------- </IDataDefinition> -------------------------/
    }
}
