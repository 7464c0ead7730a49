/*
 * Wraps a single HTTP GET response as an OData response message that ODataMessageReader can read.
 * The request is sent only when headers, status or stream are first accessed, and every later
 * access reuses that one response. Setting the status or a header throws, because the message is
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.Data.OData;

namespace Framework.Application.OData
{
    public class ClientHttpResponseMessage : IODataResponseMessage
    {
        private readonly Lazy<HttpWebResponse> _WebResponse;

        private HttpWebResponse WebResponse
        {
            get { return _WebResponse.Value; }
        }

        public IEnumerable<KeyValuePair<string, string>> Headers
        {
            get
            {
                return WebResponse.Headers.AllKeys.Select(headerName =>
                    new KeyValuePair<string, string>(headerName, WebResponse.Headers.Get(headerName)));
            }
        }

        public int StatusCode
        {
            get
            {
                return (int)WebResponse.StatusCode;
            }

            set
            {
                throw new InvalidOperationException();
            }
        }

        public ClientHttpResponseMessage(Uri requestUrl)
        {
            // Nothing goes over the network here. A connection failure, or a WebException for an
            // error status, appears at the first member that touches WebResponse.
            _WebResponse = new Lazy<HttpWebResponse>(() => GetResponse(requestUrl));
        }

        private HttpWebResponse GetResponse(Uri requestUrl)
        {
            WebRequest oDataRequest = WebRequest.Create(requestUrl);

            // The cast needs an HTTP or HTTPS URL, because WebRequest.Create gives non-HTTP
            // request types for other schemes.
            return (HttpWebResponse) oDataRequest.GetResponse();
        }

        public System.IO.Stream GetStream()
        {
            return WebResponse.GetResponseStream();
        }

        public string GetHeader(string headerName)
        {
            if (headerName == null)
            {
                throw new ArgumentNullException("headerName");
            }

            return WebResponse.Headers.Get(headerName);
        }

        public void SetHeader(string headerName, string headerValue)
        {
            throw new InvalidOperationException("The HTTP response is read-only, headers can't be modified on it.");
        }
    }
}
