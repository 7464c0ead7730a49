/*
 * Refuses deletion for Excel data sources: CanDelete reports false and Delete throws
 * NotSupportedException.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Excel
{
    public class ExcelSourceManipulation : IDataManipulation
    {
        private IDataSource _Source;

        private IDataSource Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        public ExcelSourceManipulation(IDataSource source)
        {
            _Source = source;
        }

        #region IDataManipulation members

        public bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Callers must check CanDelete before calling, because this throws NotSupportedException
        /// every time.
        /// </summary>
        public void Delete()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
