namespace Framework.Application.Infrastructure
{
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// File dialog settings for the one format of the file service T, read from its export
    /// metadata (FormatName, FormatType).
    /// </summary>
    public class SingleFileDialogParams<T> : IFileDialogParams where T : IFileService
    {
        private readonly string _Filters;
        private readonly string _DefaultExt;

        public string Filters { get { return _Filters; } }

        public string DefaultExt { get { return _DefaultExt; } }

        public SingleFileDialogParams()
        {
            var metadata = typeof(T).GetCustomAttributes(typeof(ExportMetadataAttribute), true).Cast<ExportMetadataAttribute>().ToDictionary(a => a.Name, a => a.Value);

            _DefaultExt = (string)metadata["FormatType"];
            _Filters = string.Format("{0} (*{1})|*{1}", metadata["FormatName"], _DefaultExt);
        }
    }
}
