/*
 * Creates, refreshes and retargets the mapping between a model classifier and a data entity inside
 * a data mapping or a data source mapping. Build pairs the classifier's properties with the
 * entity's columns and makes a property mapping for each match. The Can methods tell whether such
 * a mapping is still missing or whether a rename may be followed. Refresh walks the existing
 * property mappings and syncs them with the current model and entity, and Remap points a mapping
 * at a new entity or classifier once CanRemap approves.
 */
using System;
using System.Linq;
using Framework.Expressions;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataEntityMappingBuilder
    {
        // Data mapping
        public static DataEntityMapping Build(DataMapping parent, Classifier model, DataEntity source)
        {
            // Resolve or register
            var mapping = new DataEntityMappingLocator()
                .ResolveOrRegister(parent, model, source);

            foreach (var property in model.Properties)
            {
                // A property and a column match when their Trim results are equal ignoring case,
                // so results of Name and NAME match. Properties with no column are skipped, and
                // two matching columns make SingleOrDefault throw.
                DataProperty target = source.Properties.SingleOrDefault(p => string.Compare(p.Trim(), property.Trim(), true) == 0);

                if (target != null)
                    DataPropertyMappingFactory.Create(mapping, property, target);
            }

            return mapping;
        }
        public static DataEntityMapping Build(DataSourceMapping parent, Classifier model, DataEntity source)
        {
            // Create
            var mapping = DataEntityMappingFactory.Create(parent, model, source);

            foreach (var property in model.Properties)
            {
                DataProperty target = source.Properties.SingleOrDefault(p => string.Compare(p.Trim(), property.Trim(), true) == 0);

                if (target != null)
                    DataPropertyMappingFactory.Create(mapping, property, target);
            }

            return mapping;
        }

        /// <summary>
        /// True when nothing maps this classifier to this entity yet, either because the data
        /// source has no mapping at all or because its source mapping holds no entity mapping for
        /// them.
        /// </summary>
        public static bool CanBuild(DataMapping parent, Classifier model, DataEntity source)
        {
            // Resolve
            var sourceMapping = new DataSourceMappingLocator()
                .Resolve(parent, model.Model, source.Source);

            if (sourceMapping == null)
                return true;

            // Resolve
            var mapping = new DataEntityMappingLocator()
                .Resolve(sourceMapping, model, source);

            if (mapping == null)
                return true;

            return false;
        }
        public static bool CanMap(DataMapping parent, Model model, DataEntity entity)
        {
            var sourceMapping = new DataSourceMappingLocator()
                .Resolve(parent, model, entity.Source);

            if (sourceMapping == null)
                return true;

            // This check uses only schema and entity name, so an entity already mapped to any
            // classifier counts as taken.
            return !sourceMapping.Entities.Any(e => e.SchemaName == entity.Schema && e.EntityName == entity.Identifier);
        }

        // Data update
        public static void Refresh(DataEntityMapping mapping, IModelClassifier classifier, DataEntity entity)
        {
            // Update
            DataEntityMappingFactory.Update(mapping, classifier, entity);

            foreach (DataPropertyMapping propertyMapping in mapping.Properties)
            {
                IModelElement property = classifier.Model.Find(propertyMapping.PropertyUid);

                // Validate
                if (property != null)
                {
                    // Conditional state
                    if (propertyMapping.Name != property.Name) propertyMapping.Name = property.Name;

                    // Columns are found by the column name stored in the property mapping, so a
                    // renamed column is skipped until the mapping is remapped.
                    DataProperty target = entity.Properties.SingleOrDefault(p => p.Identifier == propertyMapping.PropertyName);

                    if (target != null)
                        DataPropertyMappingBuilder.Refresh(propertyMapping, property, target);
                }
            }
        }

        // Remap (data steward)
        public static void Remap(DataEntityMapping mapping, DataEntity entity)
        {
            DataEntityMappingFactory.Create(mapping, entity);
        }
        /// <summary>
        /// Passes only for a different entity in the same provider, connection and source, and only
        /// once the old entity name no longer exists there, as after a table rename.
        /// </summary>
        public static bool CanRemap(DataEntityMapping mapping, DataEntity entity)
        {
            if (mapping.Source.ProviderUid != entity.Source.Connection.Provider.RefId)
                return false;
            if (mapping.Source.ConnectionUid != entity.Source.Connection.Uid)
                return false;
            if (mapping.Source.SourceName != entity.Source.Identifier)
                return false;
            if (mapping.EntityName == entity.Identifier)
                return false;
            if (entity.Source.Entities.Any(e => e.Identifier == mapping.EntityName))
                return false;
            return true;
        }
        public static void Remap(DataEntityMapping mapping, IModelClassifier classifier)
        {
            DataEntityMappingFactory.Create(mapping, classifier);
        }
        /// <summary>
        /// Passes only for a classifier of the same entity type with another Uid, and only when the
        /// old classifier is gone from the model.
        /// </summary>
        public static bool CanRemap(DataEntityMapping mapping, IModelClassifier classifier)
        {
            if (mapping.EntityType != classifier.EntityType)
                return false;
            if (mapping.EntityUid == classifier.Uid)
                return false;
            if (classifier.Model.Exists<Classifier>(mapping.EntityUid))
                return false;
            return true;
        }
    }
}
