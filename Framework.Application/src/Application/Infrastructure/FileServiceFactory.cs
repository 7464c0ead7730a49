namespace Framework.Application.Infrastructure
{
    using System;
    using System.Linq;
    using CommonServiceLocator;

    /// <summary>
    /// Finds the MEF-exported file service of a file format through the service locator.
    /// </summary>
    public sealed class FileServiceFactory
    {
        /// <summary>
        /// Matches the service whose FormatType metadata is the format type (the file extension a
        /// FileRequest gives), ignoring case; null when none matches.
        /// </summary>
        public static IFileService CreateByFormatType(string formatType)
        {
            var locator = ServiceLocator.Current.GetInstance<IFileServiceLocator>();

            return locator.Files != null ?
                locator.Files.Where(f => string.Equals(f.Metadata.FormatType, formatType, StringComparison.OrdinalIgnoreCase)).Select(f => f.Value).FirstOrDefault() :
                null;
        }
    }
}
