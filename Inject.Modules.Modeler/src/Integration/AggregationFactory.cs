using Framework.Integration;
using Inject.Models.Modeler;
using CommonServiceLocator;
using System.Linq;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="Aggregation" /> instances.
    /// </summary>
    public sealed class AggregationFactory
    {
        /// <summary>
        /// Rebuilds the aggregates of an <see cref="Aggregation"/> from the key properties of its target.
        /// </summary>
        /// <param name="aggregation">The aggregate classifier operation to rebuild.</param>
        /// <param name="classifier">The <see cref="Classifier" /> providing values to the aggregate operation.</param>
        public static void Rebuild(Aggregation aggregation, Classifier classifier)
        {
            // The existing aggregates are discarded, so any operator the user chose is lost; the
            // result holds exactly one Max aggregate for each key property of To.
            aggregation.FromUid = classifier.Uid;
            aggregation.Aggregates.Clear();
            // If To has no key properties, the aggregation is left with no aggregates.
            foreach (var property in aggregation.To.Properties.Where(p => p.IsKey))
            {
                aggregation.Aggregates.Add(AggregateFactory.Create(property));
            }            
        }
    }
}
