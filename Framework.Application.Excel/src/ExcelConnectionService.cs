/*
 * Reports whether a connection can be read as a spreadsheet: a connection qualifies only when it
 * is a file connection and OpenXmlSchema returns a schema for it. IsAvailable turns any exception
 * into false, while NoCatchAvailableTest lets exceptions propagate.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Infrastructure;


namespace Framework.Application.Excel
{
  public class ExcelConnectionService : IConnectionService
  {
    public bool CanFilter
    {
      get { return false; }
    }

    public bool MultiTable
    {
      get { return true; }
    }

    public Boolean IsAvailable(IConnection connection)
    {
      try
      {
        IFileConnection file_connection = connection as IFileConnection;

        if (file_connection == null)
          return false;

        // An empty path or a missing file gives a null schema, so the result is false.
        return new OpenXmlSchema().GetSchema(file_connection) != null;
      }
      catch
      {
        return false;
      }
    }

    public Boolean NoCatchAvailableTest(IConnection connection)
    {
      IFileConnection file_connection = connection as IFileConnection;

      if (file_connection == null)
        return false;

      return new OpenXmlSchema().GetSchema(file_connection) != null;
    }
  }
}
