/*
 * Gathers every exported settings resource dictionary through MEF ImportMany, with its template
 * metadata; each dictionary is created only when its Value is first read.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace Inject.Modules.Infrastructure.Composition
{
    public class SettingsResourcesLocator : ISettingsResourcesLocator
    {
        [ImportMany(typeof(ISettingsResourceDictionary))]
        public IEnumerable<Lazy<ISettingsResourceDictionary, ISettingsTemplateMetaData>> Settings { get; set; }
    }
}
