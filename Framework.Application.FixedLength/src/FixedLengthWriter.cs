/*
 * Writes rows of string values to a fixed-width file. Column widths come from each property's
 * GetWidth, values are right-padded to them, and lines end with the delimiter chosen by the
 * connection's RowDelimiter key. When the connection keeps the schema on the first row, the
 * property identifiers are written as a header into an empty file before any row. Dispose flushes
 * and closes the underlying StreamWriter.
 */
using System;
using System.IO;
using Framework.Application.Data;

namespace Framework.Application.FixedLength
{
    public static class RowDelimiterExtensions
    {
        /// <summary>
        /// CR maps to "\r", LF to "\n", and any other value to "\r\n".
        /// </summary>
        public static string GetDelimiter(this RowDelimiter delimiter)
        {
            switch (delimiter)
            {
                case RowDelimiter.CR:
                    return "\r";
                case RowDelimiter.LF:
                    return "\n";
                default:
                    return "\r\n";
            }
        }
    }

    public class FixedLengthWriter : IDisposable
    {
        private readonly StreamWriter _Writer;

        private readonly int[] _FieldWidths;

        private StreamWriter Writer
        {
            get { return _Writer; }
        }

        private int[] FieldWidths
        {
            get { return _FieldWidths; }
        }

        private bool IsClosed { set; get; }

        public FixedLengthWriter(IDataEntity entity, bool append)
        {
            // Widths must be set before Build runs, because Build may write the header through
            // RawWriteLine, which pads with FieldWidths.
            _FieldWidths = GetFieldWidths(entity);
            _Writer = Build(entity, append);
        }

        public FixedLengthWriter(IDataEntity entity)
            : this(entity, false)
        {
        }

        private StreamWriter Build(IDataEntity entity, bool append)
        {
            var connection = entity.GetDataSource().GetConnection() as IFileConnection;

            string path = LocalFile.GetPath(connection);

            // An empty path yields no writer, and Dispose skips the null.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // With append false the file is truncated to empty, so the header check below passes
            // whenever the schema is on the first row; with append true it passes only for an
            // empty or new file.
            var stream = new StreamWriter(path, append);

            string delimiter = connection.GetKey<RowDelimiter>(FixedLengthConnectionService.RowDelimiter).GetDelimiter();
            
            // Setting NewLine makes every WriteLine, the header included, end with the configured
            // delimiter.
            if (stream.NewLine != delimiter)
            {
                stream.NewLine = delimiter;
            }

            // The header is written only into an empty file, so appending adds rows only.
            if (connection.SchemaOnFirsRow && stream.BaseStream.Length == 0)
            {
                RawWriteLine(GetColumnsName(entity), stream);
            }

            return stream;
        }

        private string[] GetColumnsName(IDataEntity entity)
        {
            var properties = entity.GetProperties();

            int lenght = properties.Count;

            var columns = new string[lenght];

            for (var i = 0; i < lenght; i++)
            {
                columns[i] = properties[i].Identifier;
            }

            return columns;
        }

        private int[] GetFieldWidths(IDataEntity entity)
        {
            var properties = entity.GetProperties();

            int lenght = properties.Count;

            var widths = new int[lenght];

            for (var i = 0; i < lenght; i++)
            {
                widths[i] = properties[i].GetWidth();
            }

            return widths;
        }

        public void WriteRow(string[] values)
        {
            RawWriteLine(values, Writer);
        }

        private void RawWriteLine(string[] values, StreamWriter writer)
        {
            // values.Length must not exceed the number of widths, or FieldWidths[field] throws;
            // fewer values leave the line shorter.
            for (int i = 0; i < values.Length; i++)
            {
                writer.Write(PadRight(i, values[i]));
            }

            writer.WriteLine();
        }

        /// <summary>
        /// Null becomes empty, then is right-padded with spaces, which the reader trims. Values longer
        /// than the width are kept whole.
        /// </summary>
        private string PadRight(int field, string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }

            return value.PadRight(FieldWidths[field]);
        }

        public void Dispose()
        {
            if (!IsClosed)
            {
                IsClosed = true;

                if (Writer != null)
                {
                    // Flushing before Close makes sure buffered rows reach the file.
                    Writer.Flush();
                    Writer.Close();
                }
            }
        }
    }
}
