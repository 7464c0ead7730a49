/*
 * Writes header lines into fixed-width files. CreateFile seeds a new file with a single default
 * column name. AppendColumns rewrites an existing file's content with the names of its one
 * entity's properties, each padded to its type size.
 */
using System.IO;
using System.Text;
using Framework.Application.Data;
using Framework.Application.FixedLength.Properties;

namespace Framework.Application.FixedLength
{
    public class FixedLengthFactory
    {
        public void CreateFile(IFileConnection connection)
        {
            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // An existing file is left untouched, so CreateFile never overwrites data.
            if (File.Exists(path))
            {
                return;
            }

            using (StreamWriter writer = new StreamWriter(path))
            {
                // No line terminator is written; the file holds just this one name.
                writer.Write(string.Format(Resources.NewColumnName, 0));

                writer.Flush();
                writer.Close();
            }
        }

        public void AppendColumns(IDataSource dataSource)
        {
            IConnection connection = dataSource.GetConnection();

            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (!File.Exists(path))
            {
                return;
            }

            var entities = dataSource.GetEntities();

            // Zero or several entities give no single column set, so the file is left as it is.
            if (entities.Count != 1)
            {
                return;
            }

            var properties = entities[0].GetProperties();

            int lenght = properties.Count;

            if (lenght == 0)
            {
                return;
            }

            // StreamWriter(path) opens without append, so any existing content is replaced by this
            // one header line.
            using (StreamWriter writer = new StreamWriter(path))
            {
                var builder = new StringBuilder();

                for (int i = 0; i < lenght; i++)
                {
                    string value = properties[i].Identifier;

                    int len = value.Length;
                    int width = properties[i].GetTypeInfo().Size;

                    // For example, identifier "Id" with Size 5 becomes "Id   ", while a name of
                    // length 5 or more is written unpadded.
                    if (width - len > 0)
                    {
                        builder.Append(value.PadRight(width));
                    }
                    else
                    {
                        builder.Append(value);
                    }
                }

                writer.Write(builder.ToString());

                writer.Flush();
                writer.Close();
            }
        }
    }
}
