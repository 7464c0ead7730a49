/*
 * Exposes a filter string and a default extension for use by a file dialog.
 */
namespace Framework.Application.Infrastructure
{
    public interface IFileDialogParams
    {
        string Filters { get; }
        string DefaultExt { get; }
    }
}
