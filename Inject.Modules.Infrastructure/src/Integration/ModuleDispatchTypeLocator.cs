/*
 * Registry that maps each module type to a dispatch type and to the module types it supports.
 * Register keeps the first registration for a type and silently ignores later ones. Both Resolve
 * overloads index the dictionaries directly, so an unregistered type throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using Framework.Application.Infrastructure;

namespace Inject.Modules.Infrastructure.Integration
{
    public sealed class ModuleDispatchTypeLocator : IModuleDispatchTypeLocator
    {
        #region Fields
        private readonly Dictionary<ModuleType, ModuleType[]> _SupportedTypes;
        private readonly Dictionary<ModuleType, Type> _DispatchTypes;
        #endregion

        #region Properties
        private Dictionary<ModuleType, ModuleType[]> SupportedTypes
        {
            get { return _SupportedTypes; }
        }

        private Dictionary<ModuleType, Type> DispatchTypes
        {
            get { return _DispatchTypes; }
        }
        #endregion

        public ModuleDispatchTypeLocator()
        {
            _SupportedTypes = new Dictionary<ModuleType, ModuleType[]>();
            _DispatchTypes = new Dictionary<ModuleType, Type>();
        }

        public void Register(ModuleType type, Type dispatchType, ModuleType[] supportedTypes)
        {
            if (!DispatchTypes.ContainsKey(type))
            {
                DispatchTypes.Add(type, dispatchType);
                SupportedTypes.Add(type, supportedTypes);
            }
        }

        public IEnumerable<ModuleType> Resolve(IFileService fileService)
        {
            // The file service's ModuleID is cast to ModuleType to pick the list, and the stored
            // array itself is returned.
            return SupportedTypes[(ModuleType)fileService.ModuleID];
        }

        public Type Resolve(ModuleType moduleType)
        {
            return DispatchTypes[moduleType];
        }
    }
}
