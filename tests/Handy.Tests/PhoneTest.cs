using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Firebase.StandIn;
using Firebase.Xamarin.Database;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Handy.Tests
{
    /// <summary>Each test starts with an empty database on the address strings.xml names, and a fresh phone.</summary>
    public abstract class PhoneTest : IDisposable
    {
        protected FirebaseServer Server;

        protected PhoneTest()
        {
            Phone.Reset("phone-a");
            Server = new FirebaseServer(Url);
        }

        public void Dispose() => Server.Dispose();

        protected static string Url => Android.App.Application.Context.GetString(Resource.String.FirebaseUrl);

        protected static void Seed<T>(string node, T record) => new FirebaseClient(Url).Child(node).PostAsync(record).GetAwaiter().GetResult();

        protected static List<T> Read<T>(string node) => new FirebaseClient(Url).Child(node).OnceAsync<T>().GetAwaiter().GetResult().Select(r => r.Object).ToList();

        /// <summary>The phone, as the given Android id, opens Handy's home screen.</summary>
        protected static void Home(string androidId = "phone-a", bool online = true)
        {
            Phone.Reset(androidId, online);
            Phone.Start(nameof(MainActivity));
        }

        /// <summary>The database holds a usage period that ended today.</summary>
        protected static void Expired() => Seed("tblAppStart", new AppStart { DeviceID = "phone-z", Date = DateTime.Now.ToString("dd/MM/yyyy"), Time = "08:00" });

        protected static Spinner Spin(string id) => (Spinner)Phone.Find(id);

        protected static string Text(string id) => ((TextView)Phone.Find(id)).Text;

        protected static bool Shown(string id) => Phone.Screen().Any(line => line == id || line.StartsWith(id + ":") || line.StartsWith(id + " "));

        /// <summary>The selected items of the spinners, with a spinner's enabled state.</summary>
        protected static string[] Selected(params string[] ids) => ids.Select(id => Spin(id).SelectedItem + (Spin(id).Enabled ? "" : " locked")).ToArray();
    }
}
