/*
 * Reads the structure of a spreadsheet file with the Open XML SDK into a DataSet, one DataTable
 * per visible sheet, with columns but no data rows. GetSchema drops the connection's header rows.
 * It takes column names from the first remaining row when the connection has a schema row, and
 * from cell references otherwise. It then trims footer rows and infers each column's type from the
 * remaining cells. GetCellValue turns shared-string indexes into text, and GetCellType maps a
 * cell's declared data type to a .NET type. A null result means the path is empty or the file does
 * not exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Framework.Application.Data;


namespace Framework.Application.Excel
{
  public class OpenXmlSchema
  {
    /// <summary>
    /// A shared-string cell stores an index into the workbook's shared string table, and that index
    /// is resolved here. Other cells return their raw text, and a cell with no value gives an empty
    /// string.
    /// </summary>
    private string GetCellValue(SharedStringItem[] strings, Cell cell)
    {
      if (cell.CellValue == null)
        return String.Empty;

      string value = cell.CellValue.Text;

      if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
      {
        value = strings[Int32.Parse(value)].InnerText;
      }

      return value;
    }

    private Type GetCellType(Cell cell)
    {
      // A cell with no DataType attribute maps to String, not Decimal.
      if (cell.DataType == null)
        return typeof(String);

      CellValues cellValues = cell.DataType.Value;

      switch (cellValues)
      {
        case CellValues.Number:
          return typeof(Decimal);
        case CellValues.Boolean:
          return typeof(Boolean);
        case CellValues.Date:
          return typeof(DateTime);
        case CellValues.SharedString:
          return typeof(String);
        default:
          return typeof(String);
      }
    }

    public DataSet GetSchema(IFileConnection connection)
    {
      String file = LocalFile.GetPath(connection);

      if (String.IsNullOrEmpty(file))
        return null;

      if (!File.Exists(file))
        return null;

      Boolean has_schema = connection.SchemaOnFirsRow;

      using (SpreadsheetDocument document = SpreadsheetDocument.Open(file, false))
      {
        WorkbookPart workbook = document.WorkbookPart;

        SharedStringTablePart sharedstring = workbook.SharedStringTablePart;
        // An empty array stands in when the workbook has no shared string part.
        SharedStringItem[] strings = sharedstring == null ? new SharedStringItem[0] : sharedstring.SharedStringTable.Elements<SharedStringItem>().ToArray();

        using (DataSet dataSet = new DataSet())
        {
          DataTable dataTable;

          // A sheet with no State attribute counts as visible; hidden and very hidden sheets are
          // skipped.
          foreach (Sheet sheet in workbook.Workbook.Sheets.Cast<Sheet>().Where(s => (s.State == null) || (s.State.Value == SheetStateValues.Visible)))
          {
            dataTable = new DataTable(sheet.Name);
            dataSet.Tables.Add(dataTable);

            WorksheetPart worksheetPart = workbook.GetPartById(sheet.Id) as WorksheetPart;
            Worksheet worksheet = worksheetPart.Worksheet;

            SheetData sheetData = worksheet.GetFirstChild<SheetData>();

            // Hidden rows are dropped here, so they play no part in footer trimming or type
            // inference.
            List<Row> rows = sheetData.Descendants<Row>().Where(r => (r.Hidden == null) || (r.Hidden.Value == false)).ToList();

            Int32 count = rows.Count;

            // A sheet with no visible rows is added as a table with no columns.
            if (count > 0)
            {
              var header_size = connection.HeaderSizeInRows;
              var footer_size = connection.FooterSizeInRows;

              // Blank rows are not stored, so header rows are counted by sheet row number.
              rows = rows.Where(r => r.RowIndex.Value > header_size).ToList();
              // Example: rows 3 to 10 with a header size of 2 leave 8 rows, so count becomes 10.
              count = rows.Count + header_size;

              // Only sheets with at least header + footer rows (+1 for a schema row), and a row past
              // the header, get columns. Shorter sheets yield a table with no columns.
              if (((count - (header_size + footer_size + ((has_schema) ? 1 : 0))) >= 0) && (count > header_size))
              {
                foreach (Cell cell in rows[0].Descendants<Cell>())
                {
                  // Without a schema row, columns are named after the first row's cell references,
                  // such as A3. Only cells present in that row become columns.
                  dataTable.Columns.Add((has_schema) ? new DataColumn(GetCellValue(strings, cell)) : new DataColumn(cell.CellReference));
                }

                if (has_schema)
                {
                  // The schema row supplied names only, so it is removed before footer trimming
                  // and type inference.
                  rows = rows.Skip(1).ToList();
                }

                if (footer_size > 0)
                {
                  // count includes the header rows, so this keeps exactly the data rows.
                  // Example: 10 rows, 2 header, 1 footer and a schema row leave 6.
                  rows = rows.Take(count - header_size - footer_size - ((has_schema) ? 1 : 0)).ToList();
                }

                // The first data row sets each column's type, and any later mismatch clears it to
                // null. A null type leaves the DataColumn at its default String type. Cells are
                // matched to columns by their position in the row, not by cell reference.
                var first = true;
                var length = dataTable.Columns.Count;
                var types = new Type[dataTable.Columns.Count];

                foreach (Row row in rows)
                {
                  Int32 index = 0;

                  foreach (Cell cell in row.Descendants<Cell>())
                  {
                    // Cells beyond the columns taken from the first row are ignored.
                    if (index >= length)
                      break;

                    Type existing = types[index];
                    Type current = GetCellType(cell);

                    if (first)
                    {
                      types[index] = current;
                    }
                    else
                    {
                      // A null slot stays null, whether it was cleared earlier or never set
                      // because the first row was shorter.
                      if ((existing != null) && (existing != current))
                        types[index] = null;
                    }

                    index++;
                  }

                  first = false;
                }
                for (var indx = 0; indx < length; indx++)
                {
                  Type type = types[indx];
                  if (type != null)
                    dataTable.Columns[indx].DataType = type;
                }
              }
            }
          }
          return dataSet;
        }
      }
    }
  }
}
