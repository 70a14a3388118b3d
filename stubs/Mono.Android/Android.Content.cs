// Stand-in for Android.Content, Android.Content.PM, Android.Content.Res and Android.Provider:
// contexts, intents, shared preferences, assets and the secure settings, as far as Handy calls them.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Net;
using StandIn;

namespace Android.Content
{
    public abstract class Context
    {
        public const string ConnectivityService = "connectivity";
        public const string AlarmService = "alarm";

        public AssetManager Assets { get; } = new AssetManager();
        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public string GetString(int resId) => Phone.GetString(resId);

        public object GetSystemService(string name)
        {
            // A new ConnectivityManager is made on each call in this stub, whereas Android hands
            // back the same service object from one context.
            if (name == ConnectivityService) return new ConnectivityManager();
            if (name == AlarmService) return Phone.AlarmManager;
            return null;
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Phone.Preferences(name);

        public void StartActivity(Intent intent) => Phone.StartActivity(intent);

        public void StartService(Intent intent) => Phone.StartService(intent);
    }

    public class ContentResolver { }

    public enum FileCreationMode { Private = 0 }

    [Flags]
    public enum ActivityFlags
    {
        BroughtToFront = 0x400000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        /// <summary>
        /// The package context is ignored in this stub and only the target type is kept as the
        /// component, whereas Android takes the package name from that context.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
    }

    /// <summary>Kept in memory by name for the life of the phone; an edit is seen once applied.</summary>
    class SharedPreferences : ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out var v) ? (bool)v : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences owner) { this.owner = owner; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
            public void Apply() { foreach (var change in changes) owner.values[change.Key] = change.Value; }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}

namespace Android.Content.Res
{
    /// <summary>Reads the app's Assets folder, copied beside the program.</summary>
    public class AssetManager
    {
        internal bool Exists(string path) => System.IO.File.Exists(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", path));
    }

    public class Resources
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(Android.Content.ContentResolver resolver, string name) => name == AndroidId ? Phone.AndroidId : null;
        }
    }
}
