/*
 * Creates and changes spreadsheet files for file connections with ClosedXML. The connection
 * overload of CreateDocument makes a workbook with a single placeholder sheet, but only when no
 * file exists yet. The data-source overload writes a new workbook with one sheet per entity, each
 * given a schema row when the connection asks for one. AppendColumns opens an existing file and
 * adds an entity's property names after the used cells of its header row. It then saves the file
 * back.
 */
using System;


using System.IO;
using System.Linq;
using System.Collections.Generic;


using ClosedXML.Excel;

using Framework.Application.Data;


namespace Framework.Application.Excel
{
  using Resources = Excel.Properties.Resources;

  public class OpenXmlFactory
  {
    public void CreateDocument(IFileConnection connection)
    {
      String file = LocalFile.GetPath(connection);

      if (String.IsNullOrEmpty(file))
        return;

      // An existing file is left as it is.
      if (File.Exists(file))
        return;

      using (XLWorkbook workbook = new XLWorkbook())
      {
        workbook.Worksheets.Add(Resources.EmptySheetName);
        workbook.SaveAs(file);
      }
    }

    public void CreateDocument(IDataSource dataSource)
    {
      String file = LocalFile.GetPath(dataSource.GetConnection());

      if (String.IsNullOrEmpty(file))
        return;

      using (XLWorkbook workbook = new XLWorkbook())
      {
        IXLWorksheets worksheets = workbook.Worksheets;

        IXLWorksheet worksheet;

        foreach (IDataEntity entity in dataSource.GetEntities())
        {
          // Sheet names are taken directly from entity names.
          worksheet = worksheets.Add(entity.Name);
          Add(worksheet, entity);
        }

        workbook.SaveAs(file);
      }
    }

    public void AppendColumns(IDataEntity entity)
    {
      IFileConnection connection = entity.GetDataSource().GetConnection() as IFileConnection;

      String file = LocalFile.GetPath(connection);

      if (String.IsNullOrEmpty(file))
        return;

      if (!File.Exists(file))
        return;

      IList<IDataProperty> properties = entity.GetProperties();

      if (properties.Count == 0)
        return;

      using (XLWorkbook workbook = new XLWorkbook(file))
      {
        IXLWorksheets worksheets = workbook.Worksheets;

        IXLWorksheet worksheet = worksheets.SingleOrDefault(w => w.Name == entity.Name);

        // If no sheet has the entity's name, the workbook is still saved, unchanged.
        if (worksheet != null)
        {
          // The schema row lies just past the header rows; with HeaderSizeInRows 2 that is row 3.
          // Cells() counts the used cells, so with 4 used cells the first new name goes in column
          // 5.
          var buffer = connection.HeaderSizeInRows;
          var row = worksheet.Row(++buffer);
          var col = row.Cells().Count() + 1;

          for (int i = 0; i < properties.Count; i++)
          {
            row.Cell(col).Value = properties[i].Name;
            col++;
          }
        }

        workbook.SaveAs(file);
      }
    }

    private void Add(IXLWorksheet worksheet, IDataEntity entity)
    {
      IFileConnection connection = entity.GetDataSource().GetConnection() as IFileConnection;

      // Example: a header size of 2 puts the schema row in row 3. Without SchemaOnFirsRow, the
      // sheet stays empty.
      var buffer = connection.HeaderSizeInRows;

      if (connection.SchemaOnFirsRow)
      {
        Write(worksheet.Row(++buffer), GetSchemaRow(entity));
      }
    }

    private string[] GetSchemaRow(IDataEntity entity)
    {
      IList<IDataProperty> properties = entity.GetProperties();

      int length = properties.Count;
      string[] row = new string[length];

      for (int i = 0; i < length; i++)
        row[i] = properties[i].Name;

      return row;
    }

    private void Write(IXLRow row, object[] values)
    {
      // ClosedXML columns are 1-based, so values[0] goes in column 1.
      for (int indx = 0; indx < values.Length; indx++)
        row.Cell(indx + 1).Value = values[indx];
    }
  }
}
