/*
 * Finds the mapping of a classifier to a data entity within a source mapping, creating the source
 * mapping and the entity mapping through the factories when they are not there yet.
 */
using System.Linq;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataEntityMappingLocator
    {
        public DataEntityMapping ResolveOrRegister(DataMapping parent, IModelClassifier model, DataEntity source)
        {
            var sourceMapping = new DataSourceMappingLocator()
                .ResolveOrRegister(parent, model.Model, source.Source);

            var mapping = this.Resolve(sourceMapping, model, source);

            if (mapping == null)
                mapping = this.Register(sourceMapping, model, source);

            return mapping;
        }
        public DataEntityMapping Resolve(DataSourceMapping parent, IModelClassifier model, DataEntity source)
        {
            // A match needs the classifier Uid, schema and entity name all to be equal; more than
            // one match makes SingleOrDefault throw.
            return parent
                .Entities
                .Where(e => e.EntityUid == model.Uid && e.SchemaName == source.Schema && e.EntityName == source.Identifier)
                .SingleOrDefault();
        }
        private DataEntityMapping Register(DataSourceMapping parent, IModelClassifier model, DataEntity source)
        {
            return DataEntityMappingFactory.Create(parent, model, source);
        }
    }
}
