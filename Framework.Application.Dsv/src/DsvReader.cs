/*
 * Reads rows of a delimited text file for one data entity and yields each as a string array sized
 * to the entity's property count. The constructor opens the stream through Build, which also fixes
 * the quote flag, the one-character separator and the field count from the connection keys, and
 * skips the header row when the schema is on the first line. Enumeration then reads one line per
 * step and hands it to Split, a character state machine that handles quoted fields and doubled
 * quotes. Dispose closes the stream, which every enumerator shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Framework.Application.Data;
using Framework.Application.Dsv.Properties;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa un lector de filas (registros) DSV
    /// </summary>
    public class DsvReader : System.IDisposable, System.Collections.Generic.IEnumerable<string[]>
    {
        #region Nested Types

        /// <summary>
        /// Define los estados de la máquina utilizado para la separación de campos
        /// </summary>
        private enum SplitState
        {
            Start,
            /// <summary>
            /// An opening quote was read; a second quote right away means an empty quoted field,
            /// anything else starts quoted text.
            /// </summary>
            StartQuote,
            StartSeparator,
            /// <summary>
            /// Leading spaces before a field; they are kept in the value unless a quote follows,
            /// which clears them.
            /// </summary>
            PotentialStartSpace,
            Word,
            EscapedWord,
            /// <summary>
            /// A quote inside quoted text: another quote gives a literal quote, a separator ends
            /// the field, a space moves to trailing spaces and any other character fails.
            /// </summary>
            PotentialEndQuote,
            PotentialEndSpace,
            /// <summary>
            /// Error state; reaching it makes Split throw with the UnescapedQuoteError message.
            /// </summary>
            UnescapedQuote
        };

        #endregion

        #region Private Declarations

        /// <summary>
        /// One stream opened by Build and read by every enumeration until Dispose closes it.
        /// </summary>
        private readonly StreamReader _Reader;
        #endregion

        #region Private Properties
        /// <summary>
        /// Obtiene el lector secuencial de ficheros
        /// </summary>
        private StreamReader Reader
        {
            get { return _Reader; }
        }
        /// <summary>
        /// Determina si el lector toma en cuenta las comillas para la separación de campos
        /// </summary>
        private bool HasFieldsEnclosedInQuotes { get; set; }
        /// <summary>
        /// Obtiene o establece el caracter de separación de campos utilizado al leer cada registro
        /// </summary>
        private char Delimiter { get; set; }
        /// <summary>
        /// Cantidad de campos a leer en cada registro
        /// </summary>
        private int FieldCount { get; set; }
        /// <summary>
        /// Determina si el lector está siendo cerrado o no
        /// </summary>
        private bool IsClosed { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DsvReader"/>
        /// </summary>
        /// <param name="entity">Entidad para la que se obtiene un lector DSV</param>
        public DsvReader(IDataEntity entity)
        {
            _Reader = Build(entity);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Construye la instancia del lector de registros
        /// </summary>
        /// <param name="entity">Entidad de la definición</param>
        /// <returns>Lector secuencial de archivos local</returns>
        private StreamReader Build(IDataEntity entity)
        {
            var connection = entity.GetDataSource().GetConnection() as IFileConnection;

            var file = new DataFile(connection);

            StreamReader reader;

            // Local files are opened read-only with read sharing and a sequential-scan hint; other
            // locations are fetched through HttpAdapter.
            if (file.InFileSystem)
            {
                reader = new StreamReader(new FileStream(file.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 8192, FileOptions.SequentialScan));
            }
            else
            {
                var adapter = new HttpAdapter();

                reader = adapter.Get(file.FilePath);
            }

            this.HasFieldsEnclosedInQuotes = connection.GetKey<bool>(DsvConnectionService.FieldQuotes);

            // Only the first character of the delimiter string is used, so Tab becomes character
            // 9.
            this.Delimiter = connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter).GetDelimiter()[0];

            // FieldCount sets the length of every array Split returns.
            this.FieldCount = entity.GetProperties().Count;

            // Skips the header line when the schema is on the first row; the EndOfStream check
            // skips the read on an empty stream.
            if (connection.SchemaOnFirsRow && !reader.EndOfStream)
            {
                reader.ReadLine();
            }
            
            return reader;
        }
        /// <summary>
        /// Divide los campos de una línea (registro) del DSV
        /// </summary>
        /// <param name="input">Línea a separar</param>
        /// <param name="separator">Caracter separador (el utilizado para el DSV actual)</param>
        /// <returns>Matriz de columnas de la ralación</returns>
        private string[] Split(string input, char separator)
        {
            SplitState state = SplitState.Start;

            // Fields missing from a short line stay null; a line with more fields than FieldCount
            // makes the store into fields throw IndexOutOfRangeException.
            var fields = new string[this.FieldCount];

            var builder = new StringBuilder();

            int index = 0;

            // Example with separator ',' and FieldCount 3: for a,,b the first comma stores "a",
            // the second stores null for the empty field, and b is stored after the loop, giving
            // ["a", null, "b"].
            foreach (char input_simbol in input)
            {
                switch (state)
                {
                    case SplitState.Start:
                        if (input_simbol == '"')
                        {
                            state = SplitState.StartQuote;
                        }
                        else if (input_simbol == separator)
                        {
                            state = SplitState.StartSeparator;
                        }
                        else if (input_simbol == ' ')
                        {
                            state = SplitState.PotentialStartSpace;
                        }
                        else
                        {
                            state = SplitState.Word;
                        }
                        break;

                    case SplitState.StartQuote:
                        if (input_simbol == '"')
                        {
                            state = SplitState.PotentialEndQuote;
                        }
                        else
                        {
                            state = SplitState.EscapedWord;
                        }
                        break;

                    case SplitState.StartSeparator:
                        if (input_simbol == '"')
                        {
                            state = SplitState.StartQuote;
                        }
                        else if (input_simbol == separator)
                        {
                            /* Ninguna actualización */
                        }
                        else if (input_simbol == ' ')
                        {
                            state = SplitState.PotentialStartSpace;
                        }
                        else
                        {
                            state = SplitState.Word;
                        }
                        break;

                    case SplitState.PotentialStartSpace:
                        if (input_simbol == '"')
                        {
                            state = SplitState.StartQuote;
                            // Leading spaces were already appended; clearing the builder drops
                            // them so a quoted field keeps only its text.
                            builder.Length = 0;
                        }
                        else if (input_simbol == separator)
                        {
                            state = SplitState.StartSeparator;
                        }
                        else if (input_simbol == ' ')
                        {
                            /* Ninguna actualización */
                        }
                        else
                        {
                            state = SplitState.Word;
                        }
                        break;

                    case SplitState.Word:
                        if (input_simbol == separator)
                        {
                            state = SplitState.StartSeparator;
                        }
                        break;

                    case SplitState.EscapedWord:
                        if (input_simbol == '"')
                        {
                            state = SplitState.PotentialEndQuote;
                        }
                        break;

                    case SplitState.PotentialEndQuote:
                        if (input_simbol == '"')
                        {
                            // A doubled quote: switching back to EscapedWord makes the append
                            // below keep this second quote, so "" inside quotes yields one quote
                            // character.
                            state = SplitState.EscapedWord;
                        }
                        else if (input_simbol == separator)
                        {
                            state = SplitState.StartSeparator;
                        }
                        else if (input_simbol == ' ')
                        {
                            state = SplitState.PotentialEndSpace;
                        }
                        else
                        {
                            state = SplitState.UnescapedQuote;
                        }
                        break;

                    case SplitState.PotentialEndSpace:
                        if (input_simbol == separator)
                        {
                            state = SplitState.StartSeparator;
                        }
                        else if (input_simbol == ' ')
                        {
                            /* Ninguna actualización */
                        }
                        else if (this.HasFieldsEnclosedInQuotes)
                        {
                            // Text after a closing quote and spaces is an error only when quoted
                            // fields are enabled; otherwise it continues as an unquoted word,
                            // keeping the spaces.
                            state = SplitState.UnescapedQuote;
                        }
                        else
                        {
                            state = SplitState.Word;
                        }
                        break;
                }

                // Every separator ends a field, so consecutive separators store nulls and a
                // leading separator stores null in the first field.
                if (state == SplitState.StartSeparator)
                {
                    string value = builder.ToString();

                    // Empty values, including an empty quoted field, become null.
                    if (value == string.Empty)
                    {
                        value = null;
                    }

                    fields[index] = value;

                    builder.Length = 0;
                    index++;
                }
                else if (state == SplitState.PotentialStartSpace || state == SplitState.Word || state == SplitState.EscapedWord || state == SplitState.PotentialEndSpace)
                {
                    builder.Append(input_simbol);
                }
                else if (state == SplitState.UnescapedQuote)
                {
                    throw new Exception(Resources.UnescapedQuoteError);
                }
            }

            // The last field has no separator after it, so it is stored here; an empty line yields
            // an array of nulls.
            string last_value = builder.ToString();
            
            if (last_value == string.Empty)
            {
                last_value = null;
            }

            fields[index] = last_value;

            return fields;
        }
        #endregion

        #region IEnumerable<string[]> Members
        /// <summary>
        /// Lazy: each step reads one line. All enumerations share the same reader, so a second one
        /// continues where the previous stopped instead of starting over.
        /// </summary>
        public IEnumerator<string[]> GetEnumerator()
        {
            while (!this.Reader.EndOfStream)
            {
                yield return this.Split(this.Reader.ReadLine(), this.Delimiter);
            }
        }
        #endregion

        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // IsClosed makes repeated Dispose calls do nothing after the first.
            if (!this.IsClosed)
            {
                this.IsClosed = true;

                if (this.Reader != null)
                {
                    this.Reader.Close();
                    this.Reader.Dispose();
                }
            }
        }
        #endregion
    }
}
