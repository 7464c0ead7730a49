/*
 * Creates, refreshes and retargets the mapping between a model and a data source. Build reads the
 * source's schema, creates the source mapping and builds an entity mapping for each classifier
 * whose name matches an entity. Refresh re-reads the schema and refreshes each existing entity
 * mapping whose classifier and entity still exist. Remap follows a renamed source or a different
 * model once the matching CanRemap agrees.
 */
using System;
using System.Linq;
using Framework.Expressions;
using Function = System.Func<Inject.Models.Runtime.DataSource, bool>;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using Inject.Runtime;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataSourceMappingBuilder
    {
        // Data mapping
        public static DataSourceMapping Build(DataMapping parent, Model model, DataSource source)
        {
            // The data tree reads an entity's columns only when its node opens, so the schema is
            // read first, as Refresh does.
            DataSourceSchemaProvider.GetSchema(source);

            var mapping = DataSourceMappingFactory.Create(parent, model, source);

            foreach (var classifier in model.Classifiers)
            {
                // Classifiers match entities when their Trim results are equal ignoring case;
                // unmatched classifiers are left without an entity mapping.
                DataEntity entity = source.Entities.SingleOrDefault(
                    e => string.Compare(e.Trim(), classifier.Trim(), true) == 0);

                if (entity != null)
                    DataEntityMappingBuilder.Build(mapping, classifier, entity);
            }

            return mapping;
        }

        // Data update
        public static void Refresh(DataSourceMapping mapping, Model model, DataSource source)
        {
            // Update schema
            DataSourceSchemaProvider.GetSchema(source);

            foreach (DataEntityMapping entityMapping in mapping.Entities)
            {
                Classifier classifier = model.Find<Classifier>(entityMapping.EntityUid);

                // Validate
                if (classifier != null)
                {
                    // Conditional state
                    if (entityMapping.Name != classifier.Name) entityMapping.Name = classifier.Name;

                    // Entities are found by the stored schema and entity name, not by classifier
                    // name, so a renamed table is skipped here.
                    DataEntity target = source.Entities
                        .SingleOrDefault(e => e.Schema == entityMapping.SchemaName && e.Identifier == entityMapping.EntityName);
                    
                    if(target != null)
                        DataEntityMappingBuilder.Refresh(entityMapping, classifier, target);
                }
            }
        }

        // Remap (data steward)
        public static void Remap(DataSourceMapping mapping, DataSource source)
        {
            mapping.Name = source.Identifier;
            mapping.SourceName = source.Identifier;
        }
        /// <summary>
        /// Passes only for a differently named source on the same provider and connection, and only
        /// when the old source name no longer exists on the connection.
        /// </summary>
        public static bool CanRemap(DataSourceMapping mapping, DataSource source)
        {
            if (mapping.ProviderUid != source.Connection.Provider.RefId)
                return false;
            if (mapping.ConnectionUid != source.Connection.Uid)
                return false;
            if (mapping.SourceName == source.Identifier)
                return false;
            if (source.Connection.Sources.Any(e => e.Identifier == mapping.SourceName))
                return false;
            return true;
        }
        public static void Remap(DataSourceMapping mapping, Model model)
        {
            mapping.Name = model.Name;
            mapping.ModelUid = model.Uid;
        }
        /// <summary>
        /// Any model with another Uid is accepted.
        /// </summary>
        public static bool CanRemap(DataSourceMapping mapping, Model model)
        {
            if (mapping.ModelUid == model.Uid)
                return false;
            return true;
        }
    }
}
