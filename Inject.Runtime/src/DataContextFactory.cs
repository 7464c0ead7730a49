/*
 * Builds a DataContext for a workflow from the mappings of its data activity phases.
 */
#region

using System.Linq;
using Framework.Application.Data;
using Inject.Models.Runtime;

#endregion

namespace Inject.Runtime
{
    public sealed class DataContextFactory
    {
		#region Methods

		public static DataContext Create(Workflow workflow)
        {
            var result = new DataContext();

            // Phases of other types are skipped. Mappings are added in phase order, and within
            // each phase in the activity's own order.
            foreach (var item in workflow.Phases.OfType<DataActivity>())
            {
                foreach (var mapping in item.Mappings)
                {
                    result.Add(mapping);
                }
            }

            return result;
        }

		#endregion
    }
}
