// Stand-in online services: the HTTP server and its route table (see Program.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace OnlineServices
{
    /// <summary>One request as a route handler sees it.</summary>
    public class Call
    {
        public HttpListenerRequest Request;
        public Match Match;
        public string Body;

        public string this[string group] { get { return Match.Groups[group].Value; } }
        public string Query(string name) { return Request.QueryString[name]; }

        /// <summary>The body's form fields (application/x-www-form-urlencoded).</summary>
        public Dictionary<string, string> Form()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in (Body ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int at = pair.IndexOf('=');
                string key = at < 0 ? pair : pair.Substring(0, at), value = at < 0 ? "" : pair.Substring(at + 1);
                form[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return form;
        }
    }

    /// <summary>What a route handler answers: a status and an optional JSON (or other) body.</summary>
    public class Reply
    {
        public int Status;
        public string Body;

        public Reply(int status, string body = null) { Status = status; Body = body; }
    }

    /// <summary>An HttpListener on 127.0.0.1 that hands each request to the first route that matches.</summary>
    public class OnlineServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Tuple<string, Regex, Func<Call, Reply>>> routes = new List<Tuple<string, Regex, Func<Call, Reply>>>();

        public string BaseUrl { get; private set; }

        public OnlineServer(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        /// <summary>Adds a route: an HTTP method and a path pattern (a regex over the whole path, with named groups).</summary>
        public void Map(string method, string pathPattern, Func<Call, Reply> handler)
        {
            routes.Add(Tuple.Create(method, new Regex("^" + pathPattern + "$", RegexOptions.IgnoreCase), handler));
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // closed
            }
            Reply reply;
            try
            {
                reply = Dispatch(context.Request);
            }
            catch (Exception e)
            {
                reply = new Reply(500, Newtonsoft.Json.JsonConvert.SerializeObject(new { error = e.Message }));
            }
            Send(context.Response, reply);
        }

        private Reply Dispatch(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            bool pathKnown = false;
            foreach (Tuple<string, Regex, Func<Call, Reply>> route in routes)
            {
                Match match = route.Item2.Match(path);
                if (!match.Success)
                    continue;
                pathKnown = true;
                if (!string.Equals(route.Item1, request.HttpMethod, StringComparison.OrdinalIgnoreCase))
                    continue;
                string body;
                using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                return route.Item3(new Call { Request = request, Match = match, Body = body });
            }
            // Unlike HTTP's rule that a 405 response lists the allowed methods in an Allow header,
            // this stub sends its 405 with only a status and no Allow header.
            return new Reply(pathKnown ? 405 : 404);
        }

        private static void Send(HttpListenerResponse response, Reply reply)
        {
            response.StatusCode = reply.Status;
            if (!string.IsNullOrEmpty(reply.Body))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                response.ContentType = "application/json";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }
    }
}
