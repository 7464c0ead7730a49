/*
 * Describes workspace and application preferences, including a recent files list capped by a
 * read-only maximum.
 */
using Framework.Application.Infrastructure;
namespace Inject.Modules.Infrastructure
{
    public interface ICurrentApplicationSettings
    {
        // Workspace
        int MaxRecentFiles { get; }
        /// <summary>
        /// CurrentFile can be both read and assigned, while RecentFiles exposes only its
        /// collection.
        /// </summary>
        string CurrentFile { get; set; }
        RecentFileCollection RecentFiles { get; }

        // Application
        string WorkspaceLocation { get; set; }
        /// <summary>
        /// Whether the stored WorkspaceLocation is reapplied is kept as its own flag.
        /// </summary>
        bool RestoreWorkspaceLocation { get; set; }
        bool ShowStartupPopup { get; set; }
        bool ShowWelcomeScreen { get; set; }

    }
}
