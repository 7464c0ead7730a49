namespace Framework.Application.Infrastructure
{
    using System;
    using System.Linq;
    using CommonServiceLocator;

    /// <summary>
    /// File dialog settings for the formats of the MEF-exported file services: one filter per
    /// format, and the default format's extension. Every request offers the same formats.
    /// </summary>
    public class ModuleFileDialogParams : IFileDialogParams
    {
        private readonly string _Filters;
        private readonly string _DefaultExt;

        public string Filters { get { return _Filters; } }

        public string DefaultExt { get { return _DefaultExt; } }

        public ModuleFileDialogParams(FileRequestType request)
        {
            var files = ServiceLocator.Current.GetInstance<IFileServiceLocator>().Files ?? Enumerable.Empty<Lazy<IFileService, IFileMetaData>>();

            _Filters = string.Join("|", files.Select(f => string.Format("{0} (*{1})|*{1}", f.Metadata.FormatName, f.Metadata.FormatType)));
            _DefaultExt = files.Where(f => f.Metadata.IsDefault).Select(f => f.Metadata.FormatType).FirstOrDefault();
        }
    }
}
