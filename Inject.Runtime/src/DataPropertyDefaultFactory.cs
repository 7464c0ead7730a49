/*
 * Records a DataPropertyDefault on an entity mapping for each column whose value must be supplied,
 * and builds that default's triggers right after adding it.
 */
using System;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
    public sealed class DataPropertyDefaultFactory
    {
        public static DataPropertyDefault Create(DataEntityMapping parent, DataProperty source)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var mapping = new DataPropertyDefault(source);
                parent.Defaults.Add(mapping);

                DataPropertyDefaultTriggerCollectionBuilder.Build(mapping);

                return mapping;
            }
        }

        /// <summary>
        /// Only writable, non-nullable columns without a DefaultValue qualify; parent is not
        /// consulted.
        /// </summary>
        public static Boolean CanCreate(DataEntityMapping parent, DataProperty property)
        {
            return !property.IsReadOnly && !property.IsNullable && property.DefaultValue == null;
        }
    }
}
