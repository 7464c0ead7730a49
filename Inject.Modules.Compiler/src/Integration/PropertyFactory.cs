/*
 * Builds a modeler property from one data column, taking its name from the column's identifier,
 * its type from DataTypeConverter and its key and read-only flags straight from the column;
 * ClassifierFactory calls it once per column.
 */
using System;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using CommonServiceLocator;


namespace Inject.Modules.Compiler.Integration
{
    public sealed class PropertyFactory
    {
        #region static methods

        public static Property Create(DataProperty element)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // The property is only created here and is not attached to any classifier, so the
                // caller must add it.
                var property = unitOfWork.Create<Property>();
                property.Name = element.Identifier;
                property.Creation = DateTime.Now;
                // Required is the inverse of nullable, so a nullable column gives an optional
                // property.
                property.DataType = DataTypeConverter.Convert(element.PropertyType);
                property.IsKey = element.IsPrimaryKey;
                property.IsRequired = !element.IsNullable;
                property.IsReadOnly = element.IsReadOnly;
                return property;
            }
        }
        #endregion
    }
}
