/*
 * Reads a fixed-width file as a sequence of string arrays, one per line. The constructor opens a
 * TextFieldParser on the connection's local path and sets one width per property, in property
 * order. It skips the first line when the connection says that line holds the schema. Enumerating
 * then pulls records from that single parser until Dispose closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;
using Framework.Application.Data;

namespace Framework.Application.FixedLength
{
    public class FixedLengthReader : IEnumerable<string[]>, IDisposable
    {
        private readonly TextFieldParser _Parser;

        private TextFieldParser Parser
        {
            get { return _Parser; }
        }

        private bool IsClosed { set; get; }

        public FixedLengthReader(IDataEntity entity)
        {
            _Parser = Build(entity);
        }

        private TextFieldParser Build(IDataEntity entity)
        {
            var connection = entity.GetDataSource().GetConnection() as IFileConnection;

            string path = LocalFile.GetPath(connection);

            var parser = new TextFieldParser(path)
            {
                TextFieldType = FieldType.FixedWidth,
                
            };

            parser.SetFieldWidths(GetFieldWidths(entity));
            
            // The EndOfData check keeps an empty file from being read past its end when the header
            // is skipped.
            if (connection.SchemaOnFirsRow && ! parser.EndOfData)
            {
                parser.ReadLine();
            }

            return parser;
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

        /// <summary>
        /// Each enumeration continues from the parser's current position, so the rows can be walked
        /// only once per reader.
        /// </summary>
        public IEnumerator<string[]> GetEnumerator()
        {
            while (!Parser.EndOfData)
            {
                string[] fields = Parser.ReadFields();
                yield return fields;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // IsClosed makes repeated Dispose calls do nothing after the first.
            if (!IsClosed)
            {
                IsClosed = true;

                if (Parser != null)
                {
                    Parser.Close();
                    Parser.Dispose();
                }
            }
        }
    }
}
