using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;

namespace Inject.Runtime
{
    public static class DataEntityDependencies
    {
        /// <summary>
        /// The associations of the entity's data source that point to the entity.
        /// </summary>
        public static IEnumerable<IDataAssociation> GetDependencies(this IDataEntity entity)
        {
            return entity.GetDataSource().GetEntities().SelectMany(e => e.GetAssociations()).Where(a => a.GetTarget() == entity);
        }
    }
}
