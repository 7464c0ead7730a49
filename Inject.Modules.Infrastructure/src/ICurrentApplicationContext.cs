/*
 * Extends the Prism application context with application settings and operations for loading,
 * saving and closing the current file.
 */
namespace Inject.Modules.Infrastructure
{
    public interface ICurrentApplicationContext
        : Framework.Application.IPrismApplicationContext
    {
        CurrentApplicationSettings Settings { get; }

        /// <summary>
        /// The isNew flag tells the context whether the path names a newly created file or an
        /// existing one.
        /// </summary>
        void LoadCurrentFile(string filePath, bool isNew);
        void SaveAsCurrentFile(string filePath);
        void SaveCurrentFile();
        void OnClosing();

        /// <summary>
        /// Callers can read this before calling SaveCurrentFile.
        /// </summary>
        bool CanSave { get; }
    }
}
