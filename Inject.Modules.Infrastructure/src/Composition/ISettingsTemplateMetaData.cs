/*
 * Describes settings template metadata that can be read without creating the dictionary it belongs
 * to.
 */
using System.Windows;
namespace Inject.Modules.Infrastructure.Composition
{
    public interface ISettingsTemplateMetaData
    {
        string Id { get; }
        string Name { get; }
        string Invariant { get; }
    }
}
