// Stand-in for the Firebase Realtime Database server and the picture store, on this machine.
// The tree is kept in memory, and in a JSON file when one is given; GET returns children in key
// order. Pictures: GET /v0/b/{bucket}/o/{name} serves {storage}/{name}, 404 when there is none.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.StandIn
{
    public class FirebaseServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JObject tree;
        readonly string dataFile, storage;

        /// <param name="url">The address to listen on, such as http://127.0.0.1:9911/</param>
        /// <param name="dataFile">Where the tree is kept between starts; null keeps it in memory only.</param>
        /// <param name="storage">The pictures' folder; null takes storage/ beside this program.</param>
        public FirebaseServer(string url, string dataFile = null, string storage = null)
        {
            this.dataFile = dataFile;
            this.storage = storage ?? Path.Combine(AppContext.BaseDirectory, "storage");
            tree = dataFile != null && File.Exists(dataFile) ? JObject.Parse(File.ReadAllText(dataFile)) : new JObject();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var path = context.Request.Url.AbsolutePath;
                if (path.StartsWith("/v0/b/") && path.Contains("/o/"))
                {
                    var file = Path.Combine(storage, Uri.UnescapeDataString(path.Substring(path.IndexOf("/o/") + 3)));
                    // The file's bytes are sent whatever the query says, and the bucket name is
                    // ignored, unlike Firebase Storage, which returns the object's metadata as
                    // JSON unless alt=media is given.
                    if (File.Exists(file)) Write(response, File.ReadAllBytes(file));
                    else response.StatusCode = 404;
                }
                else if (path.EndsWith(".json"))
                {
                    var keys = path.Substring(0, path.Length - 5).Split('/', StringSplitOptions.RemoveEmptyEntries);
                    // Only GET and PUT are served and any other method gets 405, unlike the
                    // Realtime Database REST API, which also takes POST, PATCH and DELETE.
                    if (context.Request.HttpMethod == "GET") Write(response, Encoding.UTF8.GetBytes(Read(keys)));
                    else if (context.Request.HttpMethod == "PUT")
                    {
                        using var reader = new StreamReader(context.Request.InputStream);
                        var value = JToken.Parse(reader.ReadToEnd());
                        Store(keys, value);
                        Write(response, Encoding.UTF8.GetBytes(value.ToString()));
                    }
                    else response.StatusCode = 405;
                }
                else response.StatusCode = 404;
            }
            catch (Exception)
            {
                response.StatusCode = 400;
            }
            response.Close();
        }

        static void Write(HttpListenerResponse response, byte[] body)
        {
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        string Read(string[] keys)
        {
            lock (tree)
            {
                JToken node = tree;
                foreach (var key in keys) node = (node as JObject)?[key];
                if (node is JObject obj) node = new JObject(obj.Properties().OrderBy(p => p.Name, StringComparer.Ordinal));
                return node?.ToString() ?? "null";
            }
        }

        void Store(string[] keys, JToken value)
        {
            lock (tree)
            {
                var node = tree;
                foreach (var key in keys.Take(keys.Length - 1))
                {
                    if (node[key] is not JObject child) node[key] = child = new JObject();
                    node = child;
                }
                node[keys.Last()] = value;
                if (dataFile != null) File.WriteAllText(dataFile, tree.ToString());
            }
        }

        public void Dispose() => listener.Close();
    }
}
