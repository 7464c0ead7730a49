/*
 * Derives and checks the column layout of a fixed-width file. GetSchema returns name/width pairs,
 * and the list is empty when the file is missing. With no header row it makes NumberOfColumns
 * placeholder columns of width 1; otherwise it splits the first line of the file, read from disk
 * or over HTTP. MatchLineWidth and GetLineWidth compare the file's first line with the summed
 * property widths of the source's first entity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Framework.Application.Data;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic;

namespace Framework.Application.FixedLength
{
    public sealed class FixedLengthSchema
    {
        #region Métodos

        public IList<Tuple<string, int>> GetSchema(IFileConnection connection)
        {
            var tuples = new List<Tuple<string, int>>();

            var file = new DataFile(connection);

            if (file.Exists)
            {
                if (!connection.SchemaOnFirsRow)
                {
                    Build(connection, tuples);
                }
                else
                {
                    Build(file, tuples);
                }
            }

            return tuples;
        }

        public bool MatchLineWidth(IFileConnection connection)
        {
            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!File.Exists(path))
            {
                return false;
            }

            using (var reader = new TextFieldParser(path))
            {
                if (reader.EndOfData)
                {
                    return false;
                }

                string line = reader.ReadLine();

                // Returns true when the first line is at least as long as the configured layout;
                // longer lines also pass.
                return line.Length >= GetLineWidth(connection);
            }
        }

        public int GetLineWidth(IFileConnection connection)
        {
            // Without a source or any entity there is no layout, so the width is 0 and any
            // existing first line, even an empty one, matches.
            if (connection.GetSource() == null || connection.GetSource().GetEntities().Count == 0)
            {
                return 0;
            }

            var properties = connection.GetSource().GetEntities()[0].GetProperties();

            int lenght = properties.Count;

            int width = 0;

            // For example, properties with widths 4, 10 and 2 give a line width of 16.
            for (int i = 0; i < lenght; i++)
            {
                width += properties[i].GetWidth();
            }

            return width;
        }

        private System.IO.StreamReader Create(DataFile file)
        {
            // A file outside the file system is fetched over HTTP through HttpAdapter instead of
            // being opened locally.
            if (!file.InFileSystem)
            {
                return new HttpAdapter().Get(file.FilePath);
            }

            const int COUNT = 8192;

            // Opens a read-only, shared-read stream with an 8192-byte buffer and a sequential-scan
            // hint, since only the first line is read.
            var stream = new System.IO.FileStream(file.FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read, COUNT, System.IO.FileOptions.SequentialScan);

            return new System.IO.StreamReader(stream);
        }

        private void Build(IFileConnection connection, List<Tuple<string, int>> tuples)
        {
            int count = connection.GetKey<int>(FixedLengthConnectionService.NumberOfColumns);

            for (int i = 0; i < count; i++)
            {
                // Builds placeholder names "Column 0", "Column 1" and so on, each with width 1.
                tuples.Add(new Tuple<string, int>(string.Format("Column {0}", i), 1));
            }
        }

        /// <summary>
        /// A new column starts at each non-whitespace character that follows whitespace, so names
        /// cannot contain whitespace. Each column's width runs up to where the next one starts; the last
        /// one runs to the end of the line.
        /// </summary>
        private void Build(DataFile file, List<Tuple<string, int>> tuples)
        {
            using (System.IO.StreamReader stream = Create(file))
            {
                System.Text.StringBuilder identifier = new System.Text.StringBuilder();

                int count = 0;

                // first stays true while no whitespace has followed the current name; the first
                // space clears it, so the next non-space character starts a new column.
                bool first = true;

                string line = stream.ReadLine();

                char c;

                foreach (char c1 in line)
                {
                    c = c1;

                    count++;

                    if (!char.IsWhiteSpace(c))
                    {
                        if (!first)
                        {
                            // count already includes the current character, which belongs to the
                            // next column, hence count - 1; count then restarts at 1 for that
                            // character.
                            tuples.Add(new Tuple<string, int>(identifier.ToString(), count - 1));

                            identifier.Clear();

                            count = 1;

                            first = true;
                        }

                        identifier.Append(c);
                    }
                    else
                    {
                        if (first)
                        {
                            first = false;
                        }
                    }
                }

                if (identifier.Length > 0)
                {
                    // For example, "Id   Name  " yields ("Id", 5) and ("Name", 6); trailing spaces
                    // stay in the last width.
                    tuples.Add(new Tuple<string, int>(identifier.ToString(), count));
                }
            }
        }

        #endregion
    }
}
