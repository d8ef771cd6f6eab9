// Stand-in for the CYSAVAN MMService: the start. Debian's xsp4 does not start on this Mono (it
// needs TLS types that Mono.Security no longer has), so this small host serves the folder's
// .asmx through ASP.NET's own hosting API on an HttpListener bound to 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Cysavan
{
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8089";
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            host.Listen("http://127.0.0.1:" + port + "/");
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Listen(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("MMService listening on " + prefix + "MMService.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(c => HttpRuntime.ProcessRequest(new ListenerWorkerRequest((HttpListenerContext)c)), context);
            }
        }
    }

    /// <summary>Hands one HttpListener request to ASP.NET and its answer back.</summary>
    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly byte[] body;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.context = context;
            using (var memory = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendStatus(int statusCode, string statusDescription) { context.Response.StatusCode = statusCode; }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Content-Length") context.Response.ContentLength64 = long.Parse(value);
            else if (name == "Content-Type") context.Response.ContentType = value;
            else if (name != "Transfer-Encoding" && name != "Connection") context.Response.Headers[name] = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            context.Response.OutputStream.Write(data, 0, length);
        }

        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { context.Response.Close(); }
    }
}
