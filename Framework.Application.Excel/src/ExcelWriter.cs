/*
 * Writes rows of values with ClosedXML into the worksheet named after an entity, in the
 * spreadsheet file of the entity's data source. The constructor opens or creates the workbook,
 * then finds or adds the sheet, clears its rows and writes a schema row if the connection asks for
 * one. Each WriteRow call then fills the next row. Nothing reaches disk until Dispose, which saves
 * the workbook to the remembered path once and then releases it.
 */
using System;

using System.Linq;
using System.Collections.Generic;


using ClosedXML.Excel;

using Framework.Application.Data;


namespace Framework.Application.Excel
{
  public class ExcelWriter : IDisposable
  {
    private readonly XLWorkbook _Workbook;
    private readonly IXLWorksheet _Worksheet;

    private XLWorkbook Workbook
    {
      get { return _Workbook; }
    }

    private IXLWorksheet Worksheet
    {
      get { return _Worksheet; }
    }

    private string FilePath { get; set; }
    /// <summary>
    /// 1-based number of the last row written, so each write pre-increments it to reach the next
    /// row.
    /// </summary>
    private int RowIndex { get; set; }
    private Boolean IsClosed { get; set; }

    public ExcelWriter(IDataEntity entity, Boolean append)
    {
      // Open(entity) must run first, because it sets FilePath, which Dispose later uses for
      // saving.
      _Workbook = Open(entity);
      _Worksheet = Open(_Workbook, entity, append);
    }

    public ExcelWriter(IDataEntity entity)
      : this(entity, false)
    {
    }

    private XLWorkbook Open(IDataEntity entity)
    {
      IFileConnection connection = entity.GetDataSource().GetConnection() as IFileConnection;
      DataFile file = new DataFile(connection);

      // Opens the existing file, or else starts a new workbook, saved to the path in Dispose.
      // Event tracking is disabled.
      FilePath = file.FilePath;
      if (file.Exists)
        return new XLWorkbook(file.FilePath, XLEventTracking.Disabled);

      return new XLWorkbook(XLEventTracking.Disabled);
    }

    private IXLWorksheet Open(XLWorkbook workbook, IDataEntity entity, Boolean append)
    {
      // The match is by exact sheet name.
      IXLWorksheet worksheet = workbook.Worksheets.SingleOrDefault(w => w.Name == entity.Name);

      if (worksheet != null)
      {
        // With append set, an existing sheet is deleted and added again. In either case Init then
        // removes all of its rows.
        if (append)
        {
          worksheet = null;
          workbook.Worksheets.Delete(entity.Name);
        }
      }
      if (worksheet == null)
      {
        worksheet = workbook.Worksheets.Add(entity.Name);
      }

      Init(worksheet, entity);

      return worksheet;
    }

    private void Init(IXLWorksheet worksheet, IDataEntity entity)
    {
      if (worksheet.Rows().Count() > 0)
        worksheet.Rows().Delete();

      IFileConnection connection = entity.GetDataSource().GetConnection() as IFileConnection;

      // Example: with HeaderSizeInRows 2 and a schema row, the names go in row 3 and the first
      // WriteRow goes in row 4.
      RowIndex = connection.HeaderSizeInRows;

      if (connection.SchemaOnFirsRow)
      {
        Write(worksheet.Row(++RowIndex), GetSchemaRow(entity));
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

    public void WriteRow(object[] values)
    {
      Write(Worksheet.Row(++RowIndex), values);
    }

    private void Write(IXLRow row, object[] values)
    {
      for (int indx = 0; indx < values.Length; indx++)
        row.Cell(indx + 1).Value = values[indx];
    }

    public void Dispose()
    {
      // IsClosed turns a second Dispose into a no-op, so the file is saved only once.
      if (!IsClosed)
      {
        IsClosed = true;

        if (Workbook != null)
        {
          Workbook.SaveAs(FilePath);
          Workbook.Dispose();
        }
      }
    }
  }
}
