/*
 * Checks that a filter over one entity of a data source matches at least one stored row, throwing
 * when it does not. The entity is found by identifier and schema, then a data-access object and a
 * filter expression are built for it and queried with Exists.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using Framework.Application.Data;
    using Inject.Models.Runtime;

    public sealed class DataSourceValueCheck
    {
        private readonly DataSource _Source;

        private DataSource Source
        {
            get { return _Source; }
        }

        public DataSourceValueCheck(DataSource source)
        {
            _Source = source;
        }

        public void Check(DataEntityFilter filter)
        {
            // Both identifier and schema must match; more than one match makes SingleOrDefault
            // throw, and no match makes Check return without any error.
            DataEntity entity = Source.Entities.SingleOrDefault(e => e.Identifier == filter.Entity && e.Schema == filter.Schema);
            if (entity != null)
            {
                IDataAccess dataAccess = DataAccessFactory.Create(entity);

                var expression = DataFilterExpressionBuilder.Build(entity, filter.Filter);
                // A filter that matches no row fails the check.
                if (!dataAccess.Exists(expression))
                    throw new InvalidOperationException(string.Format(Properties.Resources.ValueCheckFailed, entity.Name));
            }
        }
    }
}
