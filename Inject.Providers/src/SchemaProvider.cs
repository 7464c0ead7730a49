/*
 * Base for schema providers. Derived classes read sources, entities, properties and associations,
 * while default values come from the property's type.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Reflection;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public abstract class SchemaProvider : ISchemaProvider
   {
      public virtual object GetDefaultValue(DataProperty property)
      {
         // String properties get an empty string instead of null; other types take whatever
         // GetDefault returns for their type.
         if (property.PropertyType == typeof (String)) return (String.Empty);
         return (property.PropertyType.GetDefault());
      }

      public abstract IDataSourceCollection GetSources(Connection service);
      public abstract IDataEntityCollection GetEntities(DataSource source);
      public abstract IDataPropertyCollection GetProperties(DataEntity entity);
      public abstract IDataAssociationCollection GetAssociations(DataEntity entity);
   }
}
