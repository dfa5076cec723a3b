// Stand-in for the Nancy web framework, as far as 001's WebNetBiz calls it: a response with its
// headers, content type, status code and body writer (GenResponse), the caller's address and the
// headers of a request (IsVaildateRequest), and the status code OK. A host writes a response by setting its
// status, content type and headers on its own reply and handing its output stream to Contents.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nancy
{
    /// <summary>An HTTP response: Contents writes the body into the stream it is given.</summary>
    public class Response
    {
        public IDictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();

        public string ContentType { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public Action<Stream> Contents { get; set; } = stream => { };
    }

    /// <summary>An HTTP request: the address of its caller ("ip" or "ip:port") and its headers.</summary>
    public class Request
    {
        public string UserHostAddress { get; set; }

        public RequestHeaders Headers { get; set; } = new RequestHeaders(new Dictionary<string, IEnumerable<string>>());
    }

    /// <summary>A request's headers by name (any case); a header the request lacks gives no values.</summary>
    public class RequestHeaders
    {
        readonly IDictionary<string, IEnumerable<string>> headers;

        public RequestHeaders(IDictionary<string, IEnumerable<string>> headers)
        {
            this.headers = new Dictionary<string, IEnumerable<string>>(headers, StringComparer.OrdinalIgnoreCase);
        }

        public IEnumerable<string> this[string name]
        {
            get { return headers.TryGetValue(name, out IEnumerable<string> values) ? values : new string[0]; }
        }
    }

    /// <summary>HTTP status codes, by their numbers.</summary>
    public enum HttpStatusCode
    {
        OK = 200
    }
}
