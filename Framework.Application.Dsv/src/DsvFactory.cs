using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Framework.Application.Data;
using Framework.Application.Dsv.Properties;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos de la fábrica para el repositorio de ficheros DSV
    /// </summary>
    public class DsvFactory
    {
        #region Public Methods
        /// <summary>
        /// Crea un nuevo repositorio (mediante fichero)
        /// </summary>
        /// <param name="connection">Conexión que define el repositorio</param>
        public void CreateFile(IFileConnection connection)
        {
            // Does nothing for an empty path or an existing file, so this overload never
            // overwrites a file.
            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (File.Exists(path))
            {
                return;
            }

            using ( StreamWriter writer = new StreamWriter(path))
            {
                // The new file holds one header column, named from NewColumnName with index 0, and
                // no line terminator.
                writer.Write(string.Format(Resources.NewColumnName, 0));

                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Crea un nuevo repositorio (mediante fichero)
        /// </summary>
        /// <param name="dataSource">Fuente de datos que define el repositorio</param>
        public void CreateFile(IDataSource dataSource)
        {
            IConnection connection = dataSource.GetConnection();

            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // A file is written only for a source with exactly one entity that has at least one
            // property.
            var entities = dataSource.GetEntities();

            if (entities.Count != 1)
            {
                return;
            }

            var properties = entities[0].GetProperties();

            int total = properties.Count;

            if (total == 0)
            {
                return;
            }

            string delimiter = connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter).GetDelimiter();

            // Unlike the other overload, an existing file is overwritten; identifiers are written
            // unquoted and without a line terminator.
            using (StreamWriter writer = new StreamWriter(path))
            {
                var builder = new StringBuilder();

                for (int index = 0; index < total; index++)
                {
                    builder.Append(properties[index].Identifier);

                    if (index < total - 1)
                    {
                        builder.Append(delimiter);
                    }
                }

                writer.Write(builder.ToString());

                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Agrega (inserta) los columnas de una entidad al final de un archivo
        /// </summary>
        /// <param name="entity">Entidad de la que se desea agregar</param>
        public void AppendColumns(IDataEntity entity)
        {
            IFileConnection connection = entity.GetDataSource().GetConnection() as IFileConnection;

            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // Columns are appended only to a file that already exists.
            if (!File.Exists(path))
            {
                return;
            }

            var properties = entity.GetProperties();

            if (properties.Count == 0)
            {
                return;
            }

            // The current header is read before the writer opens, because opening the writer
            // truncates the file.
            var schema = new DsvSchema();

            string delimiter = connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter).GetDelimiter();

            // With ';' as delimiter, header "Id;Name" plus property Age becomes "Id;Name;Age".
            var columns = new List<string>(schema.GetSchema(connection));

            for (int index = 0; index < properties.Count; index++)
            {
                columns.Add(properties[index].Identifier);
            }

            // Only the header line is replaced; the rows after it keep their own delimiters.
            string text = File.ReadAllText(path);
            int end = text.IndexOfAny(new[] { '\r', '\n' });

            using (StreamWriter writer = new StreamWriter(path))
            {
                writer.Write(string.Join(delimiter, columns.ToArray()));
                writer.Write((end < 0) ? string.Empty : text.Substring(end));

                writer.Flush();
                writer.Close();
            }
        }
        #endregion
    }
}
