/*
 * Declares a factory contract that turns one data entity into its access, adapter, view,
 * definition and manipulation services.
 */
namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System;

    public interface IDataEntityService : IProviderService, ILoggable
    {
        IDataAccess CreateAccess(IDataEntity entity);

        /// <summary>
        /// Only the adapter also takes a Guid-keyed data context.
        /// </summary>
        IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity);

        IDataViewAdapter CreateDataView(IDataEntity entity);

        IDataDefinition CreateDataDefinition(IDataEntity entity);

        IDataManipulation CreateDataManipulation(IDataEntity entity);
    }
}
