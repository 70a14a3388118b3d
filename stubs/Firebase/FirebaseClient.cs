// Stand-in for the Firebase.Xamarin.Database client, which NuGet does not serve. It speaks the
// Realtime Database's REST shape over HttpClient: GET {url}{path}.json, and a post is a PUT of the
// object under a key made here, which sorts after every key this clock made before.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Firebase.Xamarin.Database.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Xamarin.Database
{
    public class FirebaseClient
    {
        internal static readonly HttpClient Http = new HttpClient();
        internal readonly string BaseUrl;

        public FirebaseClient(string baseUrl) { BaseUrl = baseUrl.TrimEnd('/') + "/"; }

        public ChildQuery Child(string resourceName) => new ChildQuery(this, resourceName);
    }

    public class FirebaseObject<T>
    {
        internal FirebaseObject(string key, T obj) { Key = key; Object = obj; }

        public string Key { get; }
        public T Object { get; }
    }
}

namespace Firebase.Xamarin.Database.Query
{
    public class ChildQuery
    {
        const string PushChars = "-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";
        static readonly object KeyLock = new object();
        static long lastPushTime;
        static readonly Random Random = new Random();

        readonly FirebaseClient client;
        readonly string path;

        internal ChildQuery(FirebaseClient client, string path) { this.client = client; this.path = path; }

        string Url(string node) => client.BaseUrl + node + ".json";

        /// <summary>Reads the node once: each child, in the server's key order.</summary>
        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            var json = await FirebaseClient.Http.GetStringAsync(Url(path)).ConfigureAwait(false);
            var node = JToken.Parse(json) as JObject;
            if (node == null) return new List<FirebaseObject<T>>();
            return node.Properties().Select(p => new FirebaseObject<T>(p.Name, p.Value.ToObject<T>())).ToList();
        }

        /// <summary>Stores the object under a new key. Keys are always made here, on the client.</summary>
        public async Task<FirebaseObject<T>> PostAsync<T>(T obj, bool generateKeyOffline = true)
        {
            var key = NewKey();
            var body = new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
            var response = await FirebaseClient.Http.PutAsync(Url(path + "/" + key), body).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return new FirebaseObject<T>(key, obj);
        }

        /// <summary>Eight characters of time in milliseconds, never the same twice, then twelve random ones.</summary>
        static string NewKey()
        {
            long time;
            lock (KeyLock)
            {
                time = Math.Max(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), lastPushTime + 1);
                lastPushTime = time;
            }
            var key = new char[20];
            for (int i = 7; i >= 0; i--, time /= 64) key[i] = PushChars[(int)(time % 64)];
            lock (Random) for (int i = 8; i < 20; i++) key[i] = PushChars[Random.Next(64)];
            return new string(key);
        }
    }
}
