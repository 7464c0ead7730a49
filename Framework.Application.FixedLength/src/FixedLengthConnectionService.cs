/*
 * Describes what a fixed-length connection supports: no filtering, one table per file, and
 * availability judged by whether FixedLengthSchema finds at least one column.
 */
using System.Windows.Controls;
using Framework.Application.Data;
using Framework.Application.FixedLength.Properties;
using Framework.Application.Infrastructure;

namespace Framework.Application.FixedLength
{
    public class FixedLengthConnectionService : IConnectionService
    {
        /// <summary>
        /// These are setting keys read with connection.GetKey: the column count used when the file
        /// has no header row, and the line ending the writer uses.
        /// </summary>
        public const string NumberOfColumns = "NumberOfColumns";
        public const string RowDelimiter = "RowDelimiter";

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
                var fileConnection = connection as IFileConnection;

                if (fileConnection == null)
                {
                    return false;
                }

                return new FixedLengthSchema().GetSchema(fileConnection).Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the same test as IsAvailable but without the catch, so schema or file errors reach
        /// the caller.
        /// </summary>
        public bool NoCatchAvailableTest(IConnection connection)
        {
            var fileConnection = connection as IFileConnection;

            if (fileConnection == null)
            {
                return false;
            }
            
            return new FixedLengthSchema().GetSchema(fileConnection).Count > 0;
        }
    }
}
