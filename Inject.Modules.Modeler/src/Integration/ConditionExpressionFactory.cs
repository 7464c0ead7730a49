using Framework.Integration;
using Inject.Models.Modeler;
using CommonServiceLocator;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="ConditionExpression" /> instances.
    /// </summary>
    public sealed class ConditionExpressionFactory
    {
        /// <summary>
        /// Creates a new <see cref="ConditionExpression"/> and adds it to the filter.
        /// </summary>
        /// <param name="filter">The parent element for the condition expression.</param>
        /// <returns>The new <see cref="ConditionExpression"/> instance.</returns>
        public static ConditionExpression Create(Filter filter)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<ConditionExpression>();
                // Only conditions after the first get an And conjunction; the first one keeps the
                // default, so the filter never starts with a conjunction.
                if (filter.Conditions.Count > 0)
                {
                    item.Conjunction = Models.ConjunctionType.And; 
                }
                filter.Conditions.Add(item);
                return item;
            }
        }
    }
}
