using System;
using System.Linq;
using CommonServiceLocator;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Finds the MEF-exported template factory registered for a delegate type.
    /// </summary>
    public sealed class DelegateTemplateFactoryFactory
    {
        /// <summary>
        /// Null when no factory is registered for the type.
        /// </summary>
        public static IDelegateTemplateFactory Create(Type type)
        {
            var locator = ServiceLocator.Current.GetInstance<IDelegateTemplateFactoryLocator>();

            return locator.Factories != null ?
                locator.Factories.Where(f => f.Metadata.Type == type).Select(f => f.Value).FirstOrDefault() :
                null;
        }
    }
}
