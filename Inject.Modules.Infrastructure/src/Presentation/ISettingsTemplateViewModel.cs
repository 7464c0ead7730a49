/*
 * Describes a tree item for a settings template, identified by an Id and a Key.
 */
using System.Windows.Controls;
using Framework.Interactivity;
using Framework.Presentation;
using Framework;
using Framework.Composition;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface ISettingsTemplateViewModel
        : ITreeViewItemModel
    {
        string Id { get; }
        string Key { get; }
    }
}
