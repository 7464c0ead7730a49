/*
 * Describes a dictionary of settings resources that also exposes the settings templates it holds.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows;
namespace Inject.Modules.Infrastructure.Composition
{
    public interface ISettingsResourceDictionary
        : IDictionary
    {
        /// <summary>
        /// The templates are enumerated separately from the untyped key/value entries inherited
        /// from IDictionary.
        /// </summary>
        IEnumerable<ISettingsTemplate> Templates { get; }
    }

}
