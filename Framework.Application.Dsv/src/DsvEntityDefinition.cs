/*
 * Definition operations for one DSV entity: creating it appends the entity's property identifiers
 * to the existing header line of its file, while dropping is not supported and throws.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Dsv.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Define una entidad (estructura) de datos DSV
    /// </summary>
    public class DsvEntityDefinition : IDataDefinition
    {
        #region Private Declarations
        private IDataEntity _Entity;
        #endregion

        #region Private Properties
        private IDataEntity Entity
        {
            get { return _Entity; }
            set { _Entity = value; }
        }
        #endregion

        #region Constructor
        public DsvEntityDefinition(IDataEntity entity)
        {
            this._Entity = entity;
        }
        #endregion

        #region Public Properties
        public bool CanCreate
        {
            get { return true; }
        }
        public bool CanDrop
        {
            get { return false; }
        }
        #endregion

        #region Public Methods
        public void Create()
        {
            try
            {
                // Trace is called before the change; any exception below is passed to Error with
                // the same message instead of reaching the caller.
                this.Trace(Entity, Resources.AlterDsvFile, this.Entity.Name);

                var factory = new DsvFactory();

                // AppendColumns does nothing when the path is empty, the file is missing or the
                // entity has no properties; otherwise it rewrites the file with the longer header.
                factory.AppendColumns(Entity);
            }
            catch (Exception exception)
            {
                this.Error(exception, Entity, Resources.AlterDsvFile, this.Entity.Name);
            }
        }
        public void Drop()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
