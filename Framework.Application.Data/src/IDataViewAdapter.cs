namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System.Data;
    using System.Linq.Expressions;

    /// <summary>
    /// Represents the access to data as a data view.
    /// </summary>
    public interface IDataViewAdapter : IProviderService, ILoggable
    {
        /// <summary>
        /// Fills a data view with data starting from the given
        /// page index and the limit of records to be calculated
        /// relative to the target entity.
        /// </summary>
        DataView Select(int start, int limit);
    }
}
