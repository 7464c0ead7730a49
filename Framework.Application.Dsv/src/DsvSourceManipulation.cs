/*
 * Data manipulation for a DSV source that offers no operations: CanDelete reports false and Delete
 * throws NotSupportedException, so callers that check CanDelete first never reach the throw.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Dsv.Properties;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Define una fuente (estructura) de datos DSV
    /// </summary>
    public class DsvSourceManipulation : IDataManipulation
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
        /// <summary>
        /// Stores the source without checking it, so a null source is accepted here.
        /// </summary>
        public DsvSourceManipulation(IDataSource source)
        {
            this._Source = source;
        }
        #endregion

        #region Public Properties
        public bool CanDelete
        {
            get { return false; }
        }
        #endregion

        #region Public Methods
        public void Delete()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
