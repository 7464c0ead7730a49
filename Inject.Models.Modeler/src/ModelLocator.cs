/*
 * Loads the Model from the repository's Single call through a unit of work obtained from the
 * service locator, and disposes the unit of work once the model is read.
 */
using Framework.Integration;
using CommonServiceLocator;

namespace Inject.Models.Modeler
{
    public sealed class ModelLocator
    {
        public static Model Resolve()
        {
            using (var uow = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                return new Repository<Model>(uow).Single();
            }
        }
    }
}
