/*
 * Describes one settings template by an identifier, a key and a display name.
 */
using System.Windows;
namespace Inject.Modules.Infrastructure.Composition
{
    public interface ISettingsTemplate
    {
        string Id { get; }
        string Key { get; }
        string Name { get; }
    }
}
