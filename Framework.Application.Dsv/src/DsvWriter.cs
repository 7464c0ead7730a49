using System;
using System.IO;
using System.Linq;
using System.Text;

using Framework.Application.Data;
using Framework.Application.Dsv.Properties;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa un mecanismo escritor del dístema DSV
    /// </summary>
    public class DsvWriter : System.IDisposable
    {
        #region Private Declarations
        private readonly StreamWriter _Writer;
        private readonly bool[] _FieldQuotes;
        private readonly string _Delimiter;
        #endregion

        #region Private Properties
        /// <summary>
        /// Obtiene el escritor que utiliza la instancia para la generación del archivo
        /// </summary>
        private StreamWriter Writer
        {
            get { return _Writer; }
        }
        /// <summary>
        /// Obtiene un indicador por cada campo si debe colocar comillas o no
        /// </summary>
        private bool[] FieldQuotes
        {
            get { return _FieldQuotes; }
        }
        /// <summary>
        /// Obtiene o establece el caracter delimitador de columnas
        /// </summary>
        private string Delimiter
        {
            get { return _Delimiter; }
        }
        /// <summary>
        /// Determina si el escritor está cerrado o no
        /// </summary>
        private bool IsClosed { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DsvWriter"/>
        /// </summary>
        /// <param name="entity">Entidad cuyos datos se van a escribir</param>
        /// <param name="append">Determina si el escritor agrega a los datos del archivo</param>
        public DsvWriter(IDataEntity entity, bool append)
        {
            // Quote flags and delimiter must be set before Build, which writes the header through
            // RawWriteLine.
            _FieldQuotes = GetFieldQuotes(entity);

            var connection = entity.GetDataSource().GetConnection();

            _Delimiter = connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter).GetDelimiter();

            _Writer = Build(entity, append);
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DsvWriter"/>
        /// </summary>
        /// <param name="entity">Entidad cuyos datos se van a escribir (sobreescribere cada vez el archivo)</param>
        public DsvWriter(IDataEntity entity)
            : this(entity, false)
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Construye el escritor DSV
        /// </summary>
        /// <param name="entity">Entidad cuyos datos van a escribirse</param>
        /// <param name="append">Determina si se agrega (o se sobreescribe) los datos al archivo</param>
        /// <returns>Escritor DSV para los datos de la entidad</returns>
        private StreamWriter Build(IDataEntity entity, bool append)
        {
            var connection = entity.GetDataSource().GetConnection() as IFileConnection;

            var file = new DataFile(connection);

            // Only local files can be written; web paths throw InvalidOperationException.
            if (!file.InFileSystem)
            {
                throw new InvalidOperationException(Resources.LocalFileOnly);
            }

            // With append false any existing content is replaced.
            var writer = new StreamWriter(file.FilePath, append);

            string line_delimiter = connection.GetKey<RowDelimiter>(DsvConnectionService.RowDelimiter).GetDelimiter();

            if (writer.NewLine != line_delimiter)
            {
                // WriteLine uses NewLine, so every row ends with the configured row delimiter.
                writer.NewLine = line_delimiter;
            }

            // The header is written only into an empty file, so appending adds rows only.
            if (connection.SchemaOnFirsRow && writer.BaseStream.Length == 0)
            {
                // Header names pass through Escape too, so string columns get quoted names.
                RawWriteLine(this.GetColumnsName(entity), writer, this.Delimiter);
            }

            return writer;
        }
        /// <summary>
        /// Obtiene columnas de la entidad
        /// </summary>
        /// <param name="entity">Entidad de la que se van a obtener las columnas</param>
        /// <returns>Colección de columnas de la entidad</returns>
        private string[] GetColumnsName(IDataEntity entity)
        {
            var properties = entity.GetProperties();

            int total = properties.Count;

            var names = new string[total];

            for (int index = 0; index < total; index++)
            {
                names[index] = properties[index].Identifier;
            }

            return names;
        }
        /// <summary>
        /// Obtiene un indicador por cada campo si debe colocarle comillas o no
        /// </summary>
        /// <param name="entity">Entidad de las que se van a obtener los datos</param>
        /// <returns>Indicadores de columnas</returns>
        private bool[] GetFieldQuotes(IDataEntity entity)
        {
            var connection = entity.GetDataSource().GetConnection();

            bool quotes = connection.GetKey<bool>(DsvConnectionService.FieldQuotes);

            var properties = entity.GetProperties();

            int total = properties.Count;

            var fields = new bool[total];

            for (int index = 0; index < total; index++)
            {
                // Only string-typed properties are quoted, and only when FieldQuotes is on in the
                // connection.
                fields[index] = quotes && properties[index].PropertyType == typeof(string);
            }

            return fields;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Escribe los valores colocados en el parámetro
        /// </summary>
        /// <param name="values">Valores a escribir</param>
        public void WriteRow(string[] values)
        {
            // Values must not outnumber the properties, since each index looks up FieldQuotes.
            RawWriteLine(values, this.Writer, this.Delimiter);
        }
        /// <summary>
        /// Escribe los valores en una línea del archivo
        /// </summary>
        /// <param name="values">Matriz de valores por cada columna de la línea</param>
        /// <param name="writer">Escritor utilizado</param>
        /// <param name="delimiter">Delimitador utilizado</param>
        private void RawWriteLine(string[] values, StreamWriter writer, string delimiter)
        {
            // Fewer values than properties is allowed; the line simply has fewer fields.
            int total = values.Length;

            var builder = new StringBuilder();

            // With ',' and quoted string columns 0 and 2, {"a", null, "x\"y"} gives "a",,"x""y".
            for (int index = 0; index < values.Length; index++)
            {
                builder.Append(Escape(index, values[index]));

                if (index < total - 1)
                {
                    builder.Append(delimiter);
                }
            }

            writer.Write(builder.ToString());
            writer.WriteLine();
        }
        /// <summary>
        /// Coloca un indicador de escape de comillas
        /// </summary>
        /// <param name="field">Campo que se está escribiendo</param>
        /// <param name="value">Valor que tendrá el campo</param>
        /// <returns>Valor de escape</returns>
        private string Escape(int field, string value)
        {
            // Null is written as empty, so null and empty cannot be told apart; DsvReader reads
            // both back as null.
            if (value == null)
            {
                value = string.Empty;
            }

            if (this.FieldQuotes[field])
            {
                // Inner quotes are doubled, the form DsvReader turns back into one quote.
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }

            return value;
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (!this.IsClosed)
            {
                // Set first so a second Dispose does nothing; Flush writes pending text before the
                // file closes.
                this.IsClosed = true;

                if (this.Writer != null)
                {
                    this.Writer.Flush();
                    this.Writer.Close();
                }
            }
        }
        #endregion
    }
}
