// Stand-in for Microsoft.Data.OData 5.x (not served here): the response message the code implements.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Data.OData
{
    public interface IODataResponseMessage
    {
        IEnumerable<KeyValuePair<string, string>> Headers { get; }

        int StatusCode { get; set; }

        string GetHeader(string headerName);

        void SetHeader(string headerName, string headerValue);

        Stream GetStream();
    }
}
