/*
 * Creates and refreshes DataPropertyMapping records that bind a model element to a DataProperty
 * column. The typed overloads for Property, Variable and Axis all funnel into the general Create.
 * It takes a new mapping from the unit of work, sets fixed identity and naming, stores the
 * converter, attaches the mapping to the parent entity mapping and then runs Update. Update can be
 * called alone later to resync name, column metadata and triggers.
 */
using Framework.Converters;
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
    public sealed class DataPropertyMappingFactory
    {        
        public static DataPropertyMapping Create(DataEntityMapping parent, Property model, DataProperty column)
        {            
            return Create(parent, model, column, null);
        }

        public static DataPropertyMapping Create(DataEntityMapping parent, Variable model, DataProperty column)
        {
            return Create(parent, model, column, null);
        }

        /// <summary>
        /// Only axes get a converter, taken from their DimensionAttribute; properties and variables
        /// pass null.
        /// </summary>
        public static DataPropertyMapping Create(DataEntityMapping parent, Axis model, DataProperty source)
        {            
            return Create(parent, model, source, model.DimensionAttribute.GetConverter());
        }

        public static DataPropertyMapping Create(DataEntityMapping parent, IModelElement model, DataProperty column, IConverter converter)
        {                  
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var property = unitOfWork.Create<DataPropertyMapping>();   

                Create(property, model);
                Create(property, column);
                
                property.Converter = converter;

                parent.Properties.Add(property);
                Update(property, model, column);                                 

                return property;
            }
        }

        public static void Create(DataPropertyMapping property, IModelElement model)
        {
            property.PropertyUid = model.Uid;
        }

        public static void Create(DataPropertyMapping property, DataProperty source)
        {
            property.PropertyName = source.Identifier;

            // For component columns the mapping also records the owning component's identifier and
            // schema; other columns leave ComponentName and ComponentSchema untouched.
            if (source is DataComponentProperty)
            {
                var reference = source as DataComponentProperty;    
                
                property.ComponentName = reference.Component.Identifier;
                property.ComponentSchema = reference.Component.Schema;
            }
        }

        /// <summary>
        /// The model part is applied first, then the column part.
        /// </summary>
        public static void Update(DataPropertyMapping property, IModelElement model, DataProperty source)
        {            
            Update(property, model);
            Update(property, source);
        }

        public static void Update(DataPropertyMapping property, IModelElement model)
        {
            property.Name = model.Name;            
        }

        /// <summary>
        /// Copies every column attribute that may change, including DefaultValue, and finishes by
        /// rebuilding the trigger list so each factory's Accept sees the updated values.
        /// </summary>
        public static void Update(DataPropertyMapping property, DataProperty source)
        {
            property.TypeInfo = source.TypeInfo;            
            property.Ordinal = source.Ordinal;
            property.Schema = source.Schema;
            property.Format = source.Format;
            property.Expression = source.Expression;           

            property.AutoIncrement = source.AutoIncrement;
            property.IsPrimaryKey = source.IsPrimaryKey;
            property.IsNullable = source.IsNullable;
            property.IsReadOnly = source.IsReadOnly;
            property.IsUnique = source.IsUnique;
            property.DefaultValue = source.DefaultValue;

            DataPropertyMappingTriggerCollectionBuilder.Build(property);
        }
    }    
}
