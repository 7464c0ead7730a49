/*
 * Reports what the XML provider supports and whether a connection points at a usable XML source,
 * judged by whether its schema file holds at least one table.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlConnectionService : IConnectionService
    {
        /// <summary>
        /// Connection key name read by the reader, schema and writer services. When its value is
        /// true, DTDs in the files are parsed.
        /// </summary>
        public const string DtdProcessing = "DtdProcessing";

        #region IConnectionService Members

        public bool CanFilter
        {
            get { return true; }
        }

        public bool MultiTable
        {
            get { return true; }
        }

        public bool IsAvailable(IConnection connection)
        {
            try
            {
                var service = new XmlSchemaService();
                var fileconnection = connection as IFileConnection;

                if (fileconnection == null)
                {
                    return false;
                }

                return service.GetSchema(fileconnection).Tables.Count > 0;
            }
            catch
            {
                // Any exception while the schema is read, such as one from a malformed file,
                // counts as unavailable.
                return false;
            }
        }

        /// <summary>
        /// Runs the same test as IsAvailable, but exceptions reach the caller instead of becoming
        /// false.
        /// </summary>
        public bool NoCatchAvailableTest(IConnection connection)
        {
            var service = new XmlSchemaService();
            var fileconnection = connection as IFileConnection;

            if (fileconnection == null)
            {
                return false;
            }

            return service.GetSchema(fileconnection).Tables.Count > 0;
        }

        #endregion
    }
}
