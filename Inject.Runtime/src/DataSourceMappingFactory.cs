/*
 * Creates a new DataSourceMapping for a source inside a unit of work. It fills in provider,
 * connection, model and names from the source and model, and adds the mapping to the parent's
 * sources.
 */
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
    public sealed class DataSourceMappingFactory
    {
        public static DataSourceMapping Create(DataMapping parent, Model model, DataSource source)
        {
            // The unit of work is disposed when the method returns; by then the mapping is already
            // in parent.Sources.
            using (IUnitOfWork unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var mapping = unitOfWork.Create<DataSourceMapping>();

                // source.Connection must be non-null, since its Provider and Uid are read
                // directly.
                Connection connection = source.Connection;

                mapping.ProviderUid = connection.Provider.RefId;
                mapping.ConnectionUid = connection.Uid;
                mapping.SourceName = source.Identifier;
                mapping.ModelUid = model.Uid;
                mapping.Name = source.Identifier;

                parent.Sources.Add(mapping);

                return mapping;
            }
        }
    }
}
