// Shared by the stand-in services of stubs/ (SupplierService, ZhaoBiaoPlatform): an HttpListener on a
// loopback prefix (such as http://127.0.0.1:8091/) that answers each request with the text its
// subclass makes from it.
using System;
using System.Net;
using System.Text;

namespace Stubs
{
    public abstract class LoopbackService
    {
        private readonly HttpListener listener = new HttpListener();

        protected LoopbackService(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        /// <summary>Starts answering on the prefix (the subclass calls it once it is ready).</summary>
        protected void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>The body of the answer to the request, and its content type.</summary>
        protected abstract byte[] Answer(HttpListenerRequest request, out string contentType);

        protected static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            string type;
            byte[] bytes = Answer(context.Request, out type);
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
