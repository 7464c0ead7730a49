/*
 * Finds the mapping of a data source within a data mapping, keyed by connection Uid and source
 * identifier, and registers one through the factory when none exists.
 */
using System.Linq;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataSourceMappingLocator
    {
        public DataSourceMapping ResolveOrRegister(DataMapping parent, Model model, DataSource source)
        {
            var mapping = this.Resolve(parent, model, source);

            if (mapping == null)
                mapping = this.Register(parent, model, source);

            return mapping;
        }
        public DataSourceMapping Resolve(DataMapping parent, Model model, DataSource source)
        {
            // With two entries for the same connection and source name, SingleOrDefault throws
            // instead of picking one.
            return parent
                .Sources
                .Where(s => s.ConnectionUid == source.Connection.Uid && s.SourceName == source.Identifier)
                .SingleOrDefault();
        }
        private DataSourceMapping Register(DataMapping parent, Model model, DataSource source)
        {
            return DataSourceMappingFactory.Create(parent, model, source);
        }
    }
}
