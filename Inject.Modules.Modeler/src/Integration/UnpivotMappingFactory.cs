using Framework.Integration;
using Inject.Models.Modeler;
using CommonServiceLocator;
using System;
using System.Linq;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new unpivot mapping instances.
    /// </summary>
    public sealed class UnpivotMappingFactory
    {
        /// <summary>
        /// Creates a new <see cref="UnpivotMapping"/> instance.
        /// </summary>  
        /// <returns>The new <see cref="UnpivotMapping"/> instance.</returns>
        public static UnpivotMapping Create()
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // The unit of work only supplies the new element here; it is disposed on return
                // and the caller decides where the mapping is attached.
                var item = unitOfWork.Create<UnpivotMapping>();
                item.Creation = DateTime.Now;

                return item;
            }
        }

        /// <summary>
        /// Creates a new <see cref="UnpivotMapping"/> for a source property and adds it to the unpivot.
        /// </summary>  
        /// <returns>The new <see cref="UnpivotMapping"/> instance.</returns>
        public static UnpivotMapping Create(Unpivot unpivot, Property from)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<UnpivotMapping>();
                item.Name = from.Name;
                item.FromUid = from.Uid;
                item.Creation = DateTime.Now;
                // Key columns map straight across, while every other column becomes a value row
                // whose Value defaults to the source column name.
                if (from.IsKey)
                {
                    item.Type = UnpivotMappingType.Key;
                }
                else
                {
                    item.Type = UnpivotMappingType.Value;
                    item.Value = from.Name;
                }                
                // Attaching here means every call adds a mapping, so callers must first check that
                // the unpivot has none for this source property.
                unpivot.Mapping.Add(item);

                return item;
            }
        }
    }
}
