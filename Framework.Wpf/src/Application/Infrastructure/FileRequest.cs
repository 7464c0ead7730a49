namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// A file operation on a path; Type is the path's extension, which names the file format.
    /// </summary>
    public class FileRequest : IFileRequest
    {
        private readonly string _Path;
        private readonly FileRequestType _Request;

        public string Type
        {
            get { return System.IO.Path.GetExtension(_Path); }
        }

        public string Path
        {
            get { return _Path; }
        }

        public FileRequestType Request
        {
            get { return _Request; }
        }

        public FileRequest(string path, FileRequestType request)
        {
            _Path = path;
            _Request = request;
        }
    }
}
