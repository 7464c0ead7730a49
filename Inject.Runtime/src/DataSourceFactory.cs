/*
 * Builds a runtime DataSource from a source mapping for a given activity phase. It copies identity
 * and connection, and creates each entity through the composite or the plain entity factory,
 * depending on IsComposite. It then attaches triggers.
 */
using Framework.Integration;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
	public sealed class DataSourceFactory
	{
		public static DataSource Create(DataActivity phase, DataSourceMapping mapping)
		{
			DataSource destination =
				new DataSource
				{
					Uid = mapping.Uid,
					Name = mapping.SourceName,
					ModelUid = mapping.ModelUid,
					Identifier = mapping.SourceName,
					Connection = mapping.Connection

				};

			foreach (DataEntityMapping entity in mapping.Entities)
				if (entity.IsComposite)
					destination.Entities.Add(DataCompositeEntityFactory.Create(phase, entity));
				else
					destination.Entities.Add(DataEntityFactory.Create(phase, entity));

			// Triggers are created against the finished destination, after all its entities exist.
			// The mapping's own triggers come first, then those the phase finds for this mapping,
			// with no duplicate check between the two.
			foreach (MappingElementTrigger<DataSource, DataSourceMapping> trigger in mapping.Triggers)
				destination.Triggers.Add(trigger.Create(destination, mapping));

			foreach (MappingElementTrigger<DataSource, DataSourceMapping> trigger in phase.Find(mapping))
				destination.Triggers.Add(trigger.Create(destination, mapping));

			return destination;
		}
	}
}
