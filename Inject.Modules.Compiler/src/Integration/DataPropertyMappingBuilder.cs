/*
 * Creates, checks, refreshes and retargets the mapping between a model property and a data column.
 * Build locates or registers the enclosing entity and source mappings before adding the property
 * mapping. CanCreate tells whether such a mapping would be a duplicate, and Refresh delegates to
 * the factory. The Remap and CanRemap pairs let a mapping follow a renamed column or a replaced
 * model property.
 */
using System.Linq;
using Framework.Converters;
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using CommonServiceLocator;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataPropertyMappingBuilder
    {
        // Data mapping
        public static DataPropertyMapping Build(DataMapping parent, IModelClassifier classifier, IModelElement model, IConverter converter, DataProperty source)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // Resolve or register
                var entity = new DataEntityMappingLocator()
                 .ResolveOrRegister(parent, classifier, source.Entity);

                if (entity == null)
                    return null;

                // Create
                var mapping = DataPropertyMappingFactory.Create(entity, model, source, converter);

                entity.Properties.Add(mapping);

                return mapping;
            }
        }
        public static bool CanCreate(DataMapping parent, IModelClassifier classifier, IModelElement model, DataProperty source)
        {
            // Resolve
            var sourceMapping = new DataSourceMappingLocator()
                .Resolve(parent, classifier.Model, source.Entity.Source);

            if (sourceMapping == null)
                return true;

            // Resolve
            var entity = new DataEntityMappingLocator()
                .Resolve(sourceMapping, (IModelClassifier)classifier, source.Entity);

            if (entity == null)
                return true;

            // The entity mapping is updated from the current entity before the duplicate check, so
            // this check also changes it.
            entity.Update(source.Entity);

            // ReadMode detects duplicates by model property Uid and WriteMode by column name. The
            // else branch runs whenever the whole first condition is false, so with both modes set
            // both checks apply. For example, a new property on an already mapped column is
            // refused in write mode.
            if (parent.ReadMode && entity.Properties.Any(p => p.PropertyUid == ((IModelElement)model).Uid))
                return false;
            else if (parent.WriteMode && entity.Properties.Any(p => p.PropertyName == source.Identifier))
                return false;

            return true;
        }

        // Data update
        public static void Refresh(DataPropertyMapping mapping, IModelElement model, DataProperty property)
        {
            // Update
            DataPropertyMappingFactory.Update(mapping, model, property);
        }

        // Remap (data steward)
        public static void Remap(DataPropertyMapping mapping, DataProperty property)
        {
            DataPropertyMappingFactory.Create(mapping, property);
            DataPropertyMappingFactory.Update(mapping, property);
        }
        /// <summary>
        /// Passes only when provider, connection, source and entity all match and the column name
        /// differs, and only once the old column name no longer exists in the entity, as after a
        /// column rename.
        /// </summary>
        public static bool CanRemap(DataPropertyMapping mapping, DataProperty property)
        {
            if (mapping.Entity.Source.ProviderUid != property.Entity.Source.Connection.Provider.RefId)
                return false;
            if (mapping.Entity.Source.ConnectionUid != property.Entity.Source.Connection.Uid)
                return false;
            if (mapping.Entity.Source.SourceName != property.Entity.Source.Identifier)
                return false;
            if (mapping.Entity.EntityName != property.Entity.Identifier)
                return false;
            if (mapping.PropertyName == property.Identifier)
                return false;
            if (property.Entity.Properties.Any(e => e.Identifier == mapping.PropertyName))
                return false;
            return true;
        }
        public static void Remap(DataPropertyMapping mapping, IModelElement property)
        {
            DataPropertyMappingFactory.Create(mapping, property);
            DataPropertyMappingFactory.Update(mapping, property);
        }
        /// <summary>
        /// Passes only for a different property Uid, and only once the old property is gone from
        /// the application's model.
        /// </summary>
        public static bool CanRemap(DataPropertyMapping mapping, IModelElement property)
        {
            if (mapping.PropertyUid == property.Uid)
                return false;
            if (mapping.Entity.Source.Mapping.Application.Model.Exists<Property>(mapping.PropertyUid))
                return false;
            return true;
        }
    }
}
