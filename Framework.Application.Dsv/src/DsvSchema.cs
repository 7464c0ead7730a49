using Microsoft.VisualBasic.FileIO;

using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa métodos de soporte para la obtención del estructura del archivo DSV
    /// </summary>
    public sealed class DsvSchema
    {
        #region Public Methods
        /// <summary>
        /// Obtiene la estructura del archivo DSV
        /// </summary>
        /// <param name="connection">Fuente de Origen</param>
        /// <returns>colección de columnas</returns>
        public string[] GetSchema(IFileConnection connection)
        {
            var file = new DataFile(connection);

            // A missing file gives null, while an existing empty file gives an empty array.
            if (!file.Exists)
            {
                return null;
            }

            string[] columns;

            // Disposing the parser closes the underlying file or web stream.
            using (var sheet = Create(file))
            {
                // Only the first line is parsed, with TextFieldParser rather than DsvReader's
                // splitter.
                sheet.TextFieldType = FieldType.Delimited;
                sheet.HasFieldsEnclosedInQuotes = connection.GetKey<bool>(DsvConnectionService.FieldQuotes);
                sheet.SetDelimiters(connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter).GetDelimiter());

                if (!sheet.EndOfData)
                {
                    columns = sheet.ReadFields();
                }
                else
                {
                    columns = new string[0];
                }
            }

            return columns;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Crea un lector de Filas del DSV
        /// </summary>
        /// <param name="file">Archivo que se quiere abrir</param>
        /// <returns>Lector de filas</returns>
        private TextFieldParser Create(DataFile file)
        {
            if (file.InFileSystem)
            {
                return new TextFieldParser(file.FilePath);
            }

            // Non-local paths are fetched through HttpAdapter and parsed from the returned reader.
            var adapter = new HttpAdapter();

            return new TextFieldParser(adapter.Get(file.FilePath));
        }
        #endregion
    }
}
