using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Modules.Modeler.Properties;
using CommonServiceLocator;
using System;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="Aggregate" /> instances.
    /// </summary>
    public sealed class AggregateFactory
    {
        /// <summary>
        /// Creates a new <see cref="Aggregate"/> instance.
        /// </summary>        
        public static Aggregate Create()
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // With no property given, the default is a Count over Aggregation.All.
                var item = unitOfWork.Create<Aggregate>();
                item.Operator = AggregateOperator.Count;
                item.FromUid = Aggregation.All.Uid;
                item.Creation = DateTime.Now;
                return item;
            }
        }

        /// <summary>
        /// Creates a new <see cref="Aggregate"/> instance for the given property.
        /// </summary>        
        public static Aggregate Create(Property to)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // When a property is given, the aggregate uses Max on that property. Rebuild uses
                // this overload to create one aggregate per key.
                var item = unitOfWork.Create<Aggregate>();
                item.Operator = AggregateOperator.Maximum;
                item.ToUid = to.Uid;
                item.Creation = DateTime.Now;
                return item;
            }
        }
    }
}
