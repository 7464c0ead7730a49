/*
 * A connection to a file that holds a single data source along with a schema path, a flag for a
 * schema on the first row, and header and footer row counts. The copy constructor clones the
 * original's source or, when it has none, creates an empty one.
 */
using System.Xml.Serialization;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class FileConnection : Connection, IFileConnection
    {
        public DataSource Source { get; set; }

        public string SchemaPath { get; set; }

        public bool SchemaOnFirsRow { get; set; }

        public int HeaderSizeInRows { get; set; }

        public int FooterSizeInRows { get; set; }

        protected FileConnection(FileConnection original)
            : base(original)
        {
            // A missing source is replaced by a new empty DataSource rather than copied as null.
            if (original.Source != null)
            {
                Source = original.Source.Clone();
            }
            else
            {
                Source = new DataSource();
            }

            SchemaPath = original.SchemaPath;
            SchemaOnFirsRow = original.SchemaOnFirsRow;
            HeaderSizeInRows = original.HeaderSizeInRows;
            FooterSizeInRows = original.FooterSizeInRows;
        }

        public FileConnection()
        {
            Source = new DataSource();
        }

        /// <summary>
        /// The base call points the source back to this connection; the source then replaces any
        /// previous one.
        /// </summary>
        public override void Add(DataSource dataSource)
        {
            base.Add(dataSource);
            Source = dataSource;
        }

        protected override Connection DoClone()
        {
            return new FileConnection(this);
        }
        
        public IDataSource GetSource()
        {
            return Source;
        }
    }
}
