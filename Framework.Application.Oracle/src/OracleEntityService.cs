/*
 * Factory that hands out the Oracle implementations of the framework's data services: adapter,
 * data view, definition, manipulation and access. Each call creates a new object for the given
 * entity, and no state is shared between calls.
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleEntityService : IDataEntityService
	{
		public IDataAdapter CreateAdapter(IDataContext<System.Guid> context, IDataEntity entity)
		{
			return new OracleDataAdapter(context, entity);
		}

		public IDataViewAdapter CreateDataView(IDataEntity entity)
		{
			return new OracleDataViewAdapter(entity);
		}

		public IDataDefinition CreateDataDefinition(IDataEntity entity)
		{
			return new OracleEntityDefinition(entity);
		}

		public IDataManipulation CreateDataManipulation(IDataEntity entity)
		{
			return new OracleEntityManipulation(entity);
		}

		public IDataAccess CreateAccess(IDataEntity entity)
		{
			return new OracleDataAccess(entity);
		}
	}
}
