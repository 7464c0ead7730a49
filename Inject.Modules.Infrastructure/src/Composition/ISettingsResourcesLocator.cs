/*
 * Exposes the settings resource dictionaries as lazily created entries, each paired with template
 * metadata, so a dictionary is only built when its Value is read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Framework.Composition;
namespace Inject.Modules.Infrastructure.Composition
{
    public interface ISettingsResourcesLocator
    {
        /// <summary>
        /// This is settable, so the collection can be assigned from outside.
        /// </summary>
        IEnumerable<Lazy<ISettingsResourceDictionary, ISettingsTemplateMetaData>> Settings { get; set; }
    }
}
