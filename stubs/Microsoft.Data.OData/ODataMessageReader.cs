// Stand-in for Microsoft.Data.OData 5.x (not served here): reads a response through the served
// Microsoft.OData.Core 7.x reader, which reads OData v4 JSON payloads and CSDL 4.0 metadata only.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Data.Edm;
using Microsoft.Data.Edm.Library;
using Microsoft.OData.Edm.Csdl;
using V7 = Microsoft.OData;

namespace Microsoft.Data.OData
{
    public sealed class ODataMessageReader : IDisposable
    {
        private static readonly ConcurrentDictionary<string, Microsoft.OData.Edm.IEdmModel> Models =
            new ConcurrentDictionary<string, Microsoft.OData.Edm.IEdmModel>();

        private readonly IODataResponseMessage _Message;
        private V7.ODataMessageReader _Reader;

        public ODataMessageReader(IODataResponseMessage responseMessage)
        {
            _Message = responseMessage;
        }

        public IEdmModel ReadMetadataDocument()
        {
            _Reader = new V7.ODataMessageReader(new ResponseMessageAdapter(_Message, _Message.GetStream()));
            return new EdmModelAdapter(_Reader.ReadMetadataDocument());
        }

        public ODataReader CreateODataFeedReader()
        {
            // 5.x read a feed without a model; 7.x needs one for JSON, so the metadata named by the
            // payload's context URL is read first (once per metadata URL).
            var payload = new MemoryStream();
            using (var stream = _Message.GetStream())
            {
                stream.CopyTo(payload);
            }
            payload.Position = 0;

            var head = Encoding.UTF8.GetString(payload.GetBuffer(), 0, (int)Math.Min(payload.Length, 4096));
            var context = Regex.Match(head, "\"@odata\\.context\"\\s*:\\s*\"([^\"#]*)");
            var model = context.Success ? Models.GetOrAdd(context.Groups[1].Value, ReadModel) : null;

            _Reader = new V7.ODataMessageReader(new ResponseMessageAdapter(_Message, payload), new V7.ODataMessageReaderSettings(), model);
            return new FeedReaderAdapter(_Reader.CreateODataResourceSetReader(), model);
        }

        private static Microsoft.OData.Edm.IEdmModel ReadModel(string metadataUri)
        {
            using (var response = WebRequest.Create(metadataUri).GetResponse())
            using (var xml = XmlReader.Create(response.GetResponseStream()))
            {
                return CsdlReader.Parse(xml);
            }
        }

        public void Dispose()
        {
            if (_Reader != null)
            {
                _Reader.Dispose();
            }
        }

        private sealed class ResponseMessageAdapter : V7.IODataResponseMessage
        {
            private readonly IODataResponseMessage _Message;
            private readonly Stream _Stream;

            public ResponseMessageAdapter(IODataResponseMessage message, Stream stream)
            {
                _Message = message;
                _Stream = stream;
            }

            public IEnumerable<KeyValuePair<string, string>> Headers
            {
                get { return _Message.Headers; }
            }

            public int StatusCode
            {
                get { return _Message.StatusCode; }
                set { _Message.StatusCode = value; }
            }

            public string GetHeader(string headerName)
            {
                return _Message.GetHeader(headerName);
            }

            public void SetHeader(string headerName, string headerValue)
            {
                _Message.SetHeader(headerName, headerValue);
            }

            public Stream GetStream()
            {
                return _Stream;
            }
        }
    }
}
