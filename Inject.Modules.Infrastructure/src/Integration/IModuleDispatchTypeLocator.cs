/*
 * Registers and resolves the types that handle each module type, along with the module types each
 * one supports.
 */
using System;
using System.Collections.Generic;
using Framework.Application.Infrastructure;
namespace Inject.Modules.Infrastructure.Integration
{
    public interface IModuleDispatchTypeLocator
    {
        /// <summary>
        /// The supportedTypes array is stored together with the dispatch type of the module being
        /// registered.
        /// </summary>
        void Register(ModuleType type, Type dispatchType, ModuleType[] supportedTypes);
        IEnumerable<ModuleType> Resolve(IFileService fileService);
        Type Resolve(ModuleType moduleType);
    }
}
