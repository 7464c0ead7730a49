/*
 * Adds an entity's property names as new header columns in its existing worksheet, tracing the
 * step and logging any exception instead of rethrowing it; Drop always throws
 * NotSupportedException.
 */
using System;

using Framework.Application.Data;
using Framework.Application.Infrastructure;



namespace Framework.Application.Excel
{
  using Resources = Excel.Properties.Resources;

  public class ExcelEntityDefinition : IDataDefinition
  {
    private IDataEntity _Entity;

    private IDataEntity Entity
    {
      get { return _Entity; }
      set { _Entity = value; }
    }

    public ExcelEntityDefinition(IDataEntity entity)
    {
      _Entity = entity;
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
        this.Trace(Entity, Resources.AlterSpreadSheet, Entity.Name);
        // AppendColumns does nothing when the path is empty, the file is missing, the entity has
        // no properties or no sheet has the entity's name.
        new OpenXmlFactory().AppendColumns(Entity);
      }
      catch (Exception ex)
      {
        this.Error(ex, Entity, Resources.AlterSpreadSheet, Entity.Name);
      }
    }

    public void Drop()
    {
      throw new NotSupportedException();
    }
  }
}
