/*
 * Reports what a DSV connection supports and whether one can be used: only file connections whose
 * first row parses into at least one column count as available.
 */
using Framework.Application.Data;
using Framework.Application.Dsv.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos de ayuda para el manejo del archivo DSV
    /// </summary>
    public class DsvConnectionService : IConnectionService
    {
        /// <summary>
        /// Key names read through GetKey by the reader, writer, schema and factory to get the
        /// column delimiter, row delimiter and quote setting.
        /// </summary>
        public const string ColumnDelimiter = "ColumnDelimiter";
        public const string RowDelimiter = "RowDelimiter";
        public const string FieldQuotes = "FieldQuotes";

        #region IConnectionService Members
        public bool CanFilter
        {
            get { return false; }
        }
        public bool MultiTable
        {
            get { return false; }
        }
        public bool IsAvailable(IConnection connection)
        {
            try
            {
                var file = connection as IFileConnection;

                if (file == null)
                {
                    return false;
                }

                // A missing file makes GetSchema return null, so Length throws and the catch turns
                // that into false.
                return new DsvSchema().GetSchema(file).Length > 0;
            }
            catch
            {
                return false;
            }
        }
        public bool NoCatchAvailableTest(IConnection connection)
        {
            var file = connection as IFileConnection;

            if (file == null)
            {
                return false;
            }

            return new DsvSchema().GetSchema(file).Length > 0;
        }
        #endregion
    }
}
