/*
 * Writes a fresh workbook for a data source with one worksheet per entity, tracing the step and
 * logging any exception instead of rethrowing it; Drop always throws NotSupportedException.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Infrastructure;



namespace Framework.Application.Excel
{
  using Resources = Excel.Properties.Resources;

  public class ExcelSourceDefinition : IDataDefinition
  {
    private IDataSource _Source;

    private IDataSource Source
    {
      get { return _Source; }
      set { _Source = value; }
    }

    public ExcelSourceDefinition(IDataSource source)
    {
      _Source = source;
    }

    public bool CanCreate
    {
      get { return true; }
    }

    public bool CanDrop
    {
      get { return false; }
    }

    public void Create()
    {
      try
      {
        this.Trace(Source, Resources.CreateSpreadSheet, Source.Name);
        // This overload does not check whether the file already exists before writing it.
        new OpenXmlFactory().CreateDocument(Source);
      }
      catch (Exception ex)
      {
        this.Error(ex, Source, Resources.CreateSpreadSheet, Source.Name);
      }
    }

    public void Drop()
    {
      throw new NotSupportedException();
    }
  }
}
