using Framework.Integration;
using Inject.Models.Modeler;
using CommonServiceLocator;
using System;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new unpivot instances.
    /// </summary>
    public sealed class UnpivotFactory
    {
        /// <summary>
        /// Creates a new <see cref="Unpivot"/> targeting the given classifier.
        /// </summary>        
        public static Unpivot Create(Classifier classifier)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<Unpivot>();
                item.Creation = DateTime.Now;
                // Only the target is set; the source, pivot and value columns are left for the
                // user to choose.
                item.To = classifier;                
                return item;
            }
        }
    }
}
