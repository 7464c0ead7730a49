/*
 * Wraps HttpWebRequest for two jobs: checking whether a URL answers with 200 OK, and opening a
 * reader over a GET response. Every request carries the configured timeout, the user agent and the
 * process's default credentials.
 */
using System.IO;
using System.Net;

namespace Framework.Application.Data
{
    public class HttpAdapter
    {
        private readonly int _Timeout;
        private readonly string _UserAgent;

        public int Timeout
        {
            get
            {
                return _Timeout;
            }
        }

        public string UserAgent
        {
            get
            {
                return _UserAgent;
            }
        }

        public HttpAdapter(int timeout, string userAgent)
        {
            _Timeout = timeout;
            _UserAgent = userAgent;
        }

        /// <summary>
        /// The default timeout is 100000 milliseconds, which is 100 seconds, with no user agent.
        /// </summary>
        public HttpAdapter()
            :
            this(100000, null)
        {
        }

        HttpWebRequest Create(string url, string method)
        {
            var request = WebRequest.Create(url) as HttpWebRequest;

            request.Method = method;
            request.Timeout = this.Timeout;
            request.UserAgent = this.UserAgent;
            request.UseDefaultCredentials = true;
            // Proxy credentials are set only when the request has a proxy.
            if (request.Proxy != null)
                request.Proxy.Credentials = request.Credentials;

            return request;
        }

        public bool Exists(string url)
        {
            try
            {
                try
                {
                    using (HttpWebResponse response = Create(url, "HEAD").GetResponse() as HttpWebResponse)
                    {
                        // Only 200 counts as present; another success code such as 204 returns
                        // false.
                        return response.StatusCode == HttpStatusCode.OK;
                    }
                }
                catch (WebException e)
                {
                    // A failure with no HTTP response, such as a timeout, leaves e.Response null,
                    // so this line throws and the outer catch returns false.
                    HttpStatusCode status = ((HttpWebResponse) e.Response).StatusCode;
                    e.Response.Close();

                    // A server that rejects HEAD with 405 is asked again with GET.
                    if (status == HttpStatusCode.MethodNotAllowed)
                    {
                        using (HttpWebResponse response = Create(url, "GET").GetResponse() as HttpWebResponse)
                        {
                            return response.StatusCode == HttpStatusCode.OK;
                        }
                    }

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public StreamReader Get(string url)
        {
            // Errors are not caught here. The caller owns the returned reader, and disposing it
            // closes the response stream.
            var resp = Create(url, "GET").GetResponse() as HttpWebResponse;

            return new StreamReader(resp.GetResponseStream());
        }
    }
}
