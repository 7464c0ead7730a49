/*
 * Definition operations for a whole DSV source: Create writes a new file whose single header line
 * holds the property identifiers of the source's only entity, joined by the configured column
 * delimiter; Drop is unsupported and throws.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Dsv.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Define una fuente (estructura) de datos DSV
    /// </summary>
    public class DsvSourceDefinition : IDataDefinition
    {
        #region Private Declarations
        private IDataSource _Source;
        #endregion

        #region Private Properties
        private IDataSource Source
        {
            get { return _Source; }
            set { _Source = value; }
        }
        #endregion

        #region Constructor
        public DsvSourceDefinition(IDataSource source)
        {
            this._Source = source;
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// Creating is offered only when the data file lives in the local file system; a file is
        /// never dropped.
        /// </summary>
        public bool CanCreate
        {
            get
            {
                return new DataFile(Source).InFileSystem;
            }
        }
        public bool CanDrop
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Public Methods
        public void Create()
        {
            try
            {
                // As with the entity definition, failures are passed to Error with the
                // CreateDsvFile message rather than thrown.
                this.Trace(Source, Resources.CreateDsvFile, this.Source.Name);

                var factory = new DsvFactory();

                // CreateFile writes nothing when the path is empty, the source does not have
                // exactly one entity or that entity has no properties; otherwise it overwrites any
                // existing file.
                factory.CreateFile(Source);
            }
            catch (Exception exception)
            {
                this.Error(exception, Source, Resources.CreateDsvFile, this.Source.Name);
            }
        }
        public void Drop()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
