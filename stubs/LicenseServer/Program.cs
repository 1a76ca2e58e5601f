// Stand-in for the licence server, which this project cannot have. It answers every POST to
// CheckLicense with a refusal; nothing makes it accept a licence.
using System;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using proxy.notracks.BO.XmlApi;

namespace LicenseServer
{
    /// <summary>
    /// Serves requests on a background HttpListener thread while Main blocks forever to keep the
    /// process alive; unmatched requests get 404.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://localhost:8731/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string url)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("Licence server stand-in listening on " + url);
            new Thread(() =>
                           {
                               while (true)
                                   Answer(listener.GetContext());
                           }) {IsBackground = true}.Start();
        }

        private static void Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/CheckLicense"))
                new XmlSerializer(typeof(ServiceResponse)).Serialize(context.Response.OutputStream, new ServiceResponse {Result = ResponseType.InvalidLicense});
            else
                context.Response.StatusCode = 404;

            context.Response.Close();
        }
    }
}
