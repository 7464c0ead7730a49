/*
 * Reads an entity's worksheet from an xlsx file as one string array per row, with one slot per
 * entity property. The constructor opens the workbook read-only, loads the shared string table,
 * finds the sheet named after the entity and keeps its visible data rows after header and footer
 * trimming, so the whole row list exists before enumeration starts. Enumerating splits each row
 * lazily, turning shared strings, booleans, numbers and dates into text for the data fields to
 * parse. Dispose closes the document, and the callers here wrap the reader in a using block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Framework.Application.Data;
using System.Linq;

namespace Framework.Application.Excel
{
    public class OpenXmlReader : IEnumerable<string[]>, IDisposable
    {
        private readonly SpreadsheetDocument _Spreadsheet;

        /// <summary>
        /// Loaded once so that every Split can resolve a shared string index by array lookup; the
        /// array is empty when the workbook has no shared string part.
        /// </summary>
        private readonly SharedStringItem[] _Strings;

        private readonly List<Row> _Rows;

        private SpreadsheetDocument Spreadsheet
        {
            get { return _Spreadsheet;  }
        }

        private SharedStringItem[] Strings 
        {
            get { return _Strings; }
        }

        private List<Row> Rows 
        {
            get { return _Rows; }
        }
            
        private int FieldCount
        {
            get;
            set;
        }

        private bool IsClosed
        {
            get;
            set;
        }

        private CultureInfo Culture { get; set; }

        /// <summary>
        /// Property types in ordinal order, indexed by column position in Split to decide whether a
        /// number should be read as a date.
        /// </summary>
        private Type[] Types { get; set; }

        public OpenXmlReader(IDataEntity entity)
        {
            _Spreadsheet = Open(entity);
            _Strings = GetStrings(_Spreadsheet);
            _Rows = GetRows(_Spreadsheet, entity);
            FieldCount = entity.GetProperties().Count;
            // The connection's language gives the culture in which Split writes numbers back out.
            Culture = Data.DataField.GetCulture(entity.GetDataSource().GetConnection().Language);
            Types = entity.GetProperties().OrderBy(p => p.Ordinal).Select(p => p.PropertyType).ToArray();
        }

        private SpreadsheetDocument Open(IDataEntity entity)
        {
            var source = entity.GetDataSource();
            var connection = source.GetConnection() as IFileConnection;
            var fileName = LocalFile.GetPath(connection);

            // The false argument opens the package read-only.
            return SpreadsheetDocument.Open(fileName, false);
        }

        private List<Row> GetRows(SpreadsheetDocument spreadsheet, IDataEntity entity)
        {
            var connection = entity.GetDataSource().GetConnection() as IFileConnection;            
            var workbookPart = spreadsheet.WorkbookPart;
            // SingleOrDefault throws if two sheets share the entity's name, and yields null if
            // none does, which leads to the error below.
            var sheet = workbookPart
                .Workbook
                .Sheets
                .Cast<Sheet>()
                .SingleOrDefault(s => s.Name == entity.Name);
            if (sheet == null)
            {
                throw new InvalidOperationException(
                    String.Format(
                        Properties.Resources.SheetNameNotFound,
                        entity.Name)
                    );
            }

            var worksheetPart = workbookPart.GetPartById(sheet.Id.Value) as WorksheetPart;
            var worksheet = worksheetPart.Worksheet;
            var sheetData = worksheet.GetFirstChild<SheetData>();
            // Hidden rows are dropped. Blank rows are not stored, so header rows are counted by
            // sheet row number and footer rows from the end.
            var rows = sheetData
                .Descendants<Row>()
                .Where(r => r.Hidden == null || !r.Hidden.Value)
                .ToList();

            int totalRows = rows.Count;
            if (totalRows > 0)
            {
                // The schema row counts as one more header row. For example, a header of 2 plus a
                // schema row skips sheet rows 1 to 3.
                int start = connection.HeaderSizeInRows;
                if (connection.SchemaOnFirsRow) start++;
                int skip = connection.FooterSizeInRows;

                if (start > 0)
                {
                    rows = rows.Where(r => r.RowIndex.Value > start).ToList();
                }
                // With rows 1 to 10, start 3 and a footer of 2, rows 4 to 8 are kept.
                if (skip > 0)
                {
                    // When the footer is larger than the remaining rows, Take receives a negative
                    // count and the result is empty rather than an error.
                    rows = rows.Take(rows.Count - skip).ToList();
                }
            }

            return rows;
        }

        private SharedStringItem[] GetStrings(SpreadsheetDocument spreadsheet) 
        { 
            var stringTablePart = spreadsheet.WorkbookPart.SharedStringTablePart;
            if (stringTablePart == null) return new SharedStringItem[0];
            return stringTablePart.SharedStringTable.Elements<SharedStringItem>().ToArray();
        }

        private string GetCellValue(SharedStringTablePart stringTablePart, Cell cell)
        { 
            var value = cell.CellValue.Text;
            if (cell.DataType != null)
            {
                switch (cell.DataType.Value)
                {
                    case CellValues.SharedString:
                        // For shared strings, look up the value in the shared strings table.
                        return stringTablePart.SharedStringTable.ChildElements[Int32.Parse(value)].InnerText;                        
                }
            } 
            return value;
        }

        /// <summary>
        /// Cells are placed by their cell reference, so a cell missing from the file leaves its slot
        /// null.
        /// </summary>
        private string[] Split(Row row)
        {
            // Slots are sized to the entity's property count, so columns beyond the last property
            // are never returned.
            var result = new string[FieldCount];

            int pos = 0;
            foreach (var cell in row.Descendants<Cell>())
            {
                if (cell.CellReference != null)
                {
                    // A cell without a reference takes the slot after the previous cell.
                    pos = GetColumn(cell.CellReference.Value);
                }

                // Reaching a column past the last field stops the scan of this row, so any later
                // cells in it are ignored.
                if (pos >= result.Length) break;

                if (cell.CellValue != null)
                {
                    var value = cell.CellValue.Text; 
                    // A SharedString is an index into the string table.
                    if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                    {
                        value = Strings[Int32.Parse(value)].InnerText; 
                    }
                    // Booleans are stored as 1 or 0, numbers as invariant text and dates as serial
                    // numbers: they are handed on as the fields parse them, numbers in the
                    // connection's culture.
                    else if (cell.DataType != null && cell.DataType.Value == CellValues.Boolean)
                    {
                        // For example, a stored 1 becomes "True" and any other value becomes
                        // "False".
                        value = (value == "1").ToString();
                    }
                    else if ((cell.DataType == null || cell.DataType.Value == CellValues.Number)
                        && Decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    {
                        // For example, "2" in a DateTime field becomes
                        // 1900-01-01T00:00:00.0000000, the OLE Automation date two days after
                        // 1899-12-30, while "1.5" in a numeric field becomes "1,5" in a culture
                        // whose decimal separator is a comma.
                        value = Types[pos] == typeof(DateTime) ? DateTime.FromOADate((Double)number).ToString("o") : number.ToString(Culture);
                    }

                    // Plain strings and text that does not parse as a number are stored unchanged,
                    // and a cell with no value leaves its slot null.
                    result[pos] = value;
                }

                pos++;
            }
            return result;
        }

        /// <summary>
        /// The zero-based column of a reference such as "B3".
        /// </summary>
        private static int GetColumn(string reference)
        {
            // Letters are read as a base-26 number with A as 1: "AB7" gives 1*26 + 2 = 28, and the
            // final subtraction makes it zero-based, 27.
            int column = 0;

            foreach (char c in reference.TakeWhile(char.IsLetter))
            {
                column = column * 26 + char.ToUpperInvariant(c) - 'A' + 1;
            }

            return column - 1;
        }

        /// <summary>
        /// Each enumeration splits the stored rows again, so enumerating twice converts every row
        /// twice but reads nothing more from the file.
        /// </summary>
        public IEnumerator<string[]> GetEnumerator()
        {
            foreach (var row in Rows)
            {
                yield return Split(row);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // IsClosed makes every Dispose call after the first do nothing.
            if (!IsClosed)
            {
                IsClosed = true;

                if (Spreadsheet != null)
                {
                    Spreadsheet.Close();
                    Spreadsheet.Dispose();
                }
            }
        }
    }
}
