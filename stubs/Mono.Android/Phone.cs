// Stand-in for the device itself: the UI thread's loop, the activity stack, services, alarms,
// notifications, dialogs, preferences, the network and the app's resources. stubs/Device and the
// tests drive the app through this class as a user would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    /// <summary>A command the phone cannot carry out: no such view, a hidden or disabled one.</summary>
    public class RefusedException : Exception
    {
        public RefusedException(string message) : base(message) { }
    }

    public static class Phone
    {
        class UiContext : SynchronizationContext
        {
            internal readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
            internal int Running;

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override void OperationStarted() => Interlocked.Increment(ref Running);
            public override void OperationCompleted() => Interlocked.Decrement(ref Running);
            public override SynchronizationContext CreateCopy() => this;
        }

        class AppContextImpl : Context { }

        static UiContext ui = new UiContext();
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public static string AndroidId { get; private set; }
        public static bool Online { get; set; }
        public static Context AppContext { get; private set; }
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<Alarm> Alarms = new List<Alarm>();
        public static readonly List<Android.Support.V7.App.AlertDialog> Dialogs = new List<Android.Support.V7.App.AlertDialog>();
        public static readonly List<ProgressDialog> ProgressDialogs = new List<ProgressDialog>();
        /// <summary>Every notification posted, in order; the phone shows and taps the last one.</summary>
        public static readonly List<Notification> Posted = new List<Notification>();
        static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        static readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        internal static readonly AlarmManager AlarmManager = new AlarmManager();
        static int startId;

        public static Activity Top => Stack.LastOrDefault();

        /// <summary>A fresh phone: nothing running, nothing stored, no dialogs or notifications.</summary>
        public static void Reset(string androidId, bool online = true)
        {
            ui = new UiContext();
            AndroidId = androidId;
            Online = online;
            AppContext = new AppContextImpl();
            Stack.Clear(); Alarms.Clear(); Dialogs.Clear(); ProgressDialogs.Clear(); Posted.Clear();
            services.Clear(); preferences.Clear();
        }

        internal static void Post(Action action) => ui.Queue.Add(action);

        /// <summary>
        /// Runs the UI loop until nothing is queued, no async void method is still running and no
        /// progress dialog shows (the user waits for it), or the time runs out. An exception that
        /// escaped an async void method is thrown here.
        /// </summary>
        public static void RunUntilIdle(int seconds = 30)
        {
            var old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                var deadline = DateTime.UtcNow.AddSeconds(seconds);
                while (DateTime.UtcNow < deadline)
                {
                    bool running = Volatile.Read(ref ui.Running) > 0 || ProgressDialogs.Any(p => p.Showing);
                    if (ui.Queue.TryTake(out var action, running ? 20 : 0)) action();
                    else if (!running) return;
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        #region The app's resources
        static Type resourceClass;

        /// <summary>Named by ResourceDesignerAttribute in the app's assembly, which lies beside this one.</summary>
        static Type ResourceClass => resourceClass ??= AppDomain.CurrentDomain.GetAssemblies()
            .Concat(Directory.GetFiles(System.AppContext.BaseDirectory, "*.dll").Select(TryLoad))
            .Select(a => (a, attr: a?.GetCustomAttribute<Android.Runtime.ResourceDesignerAttribute>()))
            .Where(x => x.attr != null).Select(x => x.a.GetType(x.attr.FullName)).First();

        static Assembly TryLoad(string file)
        {
            try { return Assembly.Load(AssemblyName.GetAssemblyName(file)); }
            catch (Exception) { return null; }
        }

        static Assembly App => ResourceClass.Assembly;

        /// <summary>The kind (Id, Layout, String, ...) and name of an app resource id.</summary>
        static (string kind, string name) ResourceName(int id)
        {
            foreach (var kind in ResourceClass.GetNestedTypes())
                foreach (var field in kind.GetFields())
                    if ((int)field.GetRawConstantValue() == id) return (kind.Name, field.Name);
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        public static int IdOf(string name) => (int)ResourceClass.GetNestedType("Id").GetField(name)?.GetRawConstantValue();

        static string IdName(int id) => id == 0 ? null : ResourceName(id).name;

        static string ResourcePath(params string[] parts) => Path.Combine(new[] { System.AppContext.BaseDirectory, "Resources" }.Concat(parts).ToArray());

        internal static string GetString(int resId)
        {
            var name = ResourceName(resId).name;
            var strings = XDocument.Load(ResourcePath("values", "strings.xml")).Root.Elements("string");
            return strings.FirstOrDefault(s => (string)s.Attribute("name") == name)?.Value
                ?? throw new Resources.NotFoundException("String resource " + name);
        }

        /// <summary>Builds the views of a layout (or a drawable that holds a view) from its XML file.</summary>
        internal static View Inflate(Context context, int resource)
        {
            if (resource == Android.Resource.Layout.SimpleSpinnerDropDownItem) return new TextView { Context = context };
            var (kind, name) = ResourceName(resource);
            var file = ResourcePath(kind.ToLowerInvariant(), name + ".xml");
            if (!File.Exists(file)) throw new Resources.NotFoundException("File res/" + kind.ToLowerInvariant() + "/" + name + ".xml");
            return Build(context, XDocument.Load(file).Root);
        }

        static View Build(Context context, XElement element)
        {
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t))
                ?? throw new InvalidOperationException("No view class " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type);
            view.Context = context;
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null) view.Id = IdOf(id.Substring(id.IndexOf('/') + 1));
            if (view is TextView text) text.Text = (string)element.Attribute(AndroidNs + "text");
            var visibility = (string)element.Attribute(AndroidNs + "visibility");
            if (visibility != null) view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }
        #endregion

        #region What Android does for the app
        internal static ISharedPreferences Preferences(string name)
        {
            if (!preferences.TryGetValue(name, out var prefs)) preferences[name] = prefs = new SharedPreferences();
            return prefs;
        }

        /// <summary>
        /// Posted. A SingleTask activity, or one that a ClearTop intent names, already in the stack
        /// gets the intent through OnNewIntent once the ones above it finish; otherwise a new one starts.
        /// </summary>
        internal static void StartActivity(Intent intent) => Post(() =>
        {
            int index = Stack.FindLastIndex(a => a.GetType() == intent.Component);
            var attribute = intent.Component.GetCustomAttribute<ActivityAttribute>();
            // A ClearTop intent to an activity that is already in the stack with the standard
            // launch mode also gets OnNewIntent here. Android instead finishes that instance and
            // creates a new one, unless the intent also carries SingleTop.
            if (index >= 0 && (attribute?.LaunchMode == LaunchMode.SingleTask || intent.Flags.HasFlag(ActivityFlags.ClearTop)))
            {
                while (Stack.Count > index + 1) Finish();
                var existing = Stack[index];
                Pause(existing);
                existing.OnNewIntent(intent);
                Resume(existing);
                return;
            }
            if (Top != null) Pause(Top);
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Stack.Add(activity);
            // OnCreate always receives null, so no saved state ever reaches an activity. Android
            // passes the saved bundle when it recreates an activity.
            activity.OnCreate(null);
            Resume(activity);
        });

        /// <summary>
        /// Only OnPause runs here. Android also calls OnStop once the activity is no longer
        /// visible.
        /// </summary>
        static void Pause(Activity activity)
        {
            if (!activity.Resumed) return;
            activity.Resumed = false;
            activity.OnPause();
        }

        /// <summary>
        /// Only OnResume runs here. Android calls OnStart before it, both after OnCreate and when
        /// the activity returns to the front.
        /// </summary>
        static void Resume(Activity activity)
        {
            activity.Resumed = true;
            activity.OnResume();
        }

        static void Finish()
        {
            // Finishing here only pauses the top activity and drops it from the stack. Android
            // would also call OnStop and OnDestroy on it.
            Pause(Top);
            Stack.RemoveAt(Stack.Count - 1);
        }

        /// <summary>Posted. The service is created once; every start reaches OnStartCommand.</summary>
        internal static void StartService(Intent intent) => Post(() =>
        {
            if (!services.TryGetValue(intent.Component, out var service))
            {
                services[intent.Component] = service = (Service)Activator.CreateInstance(intent.Component);
                service.OnCreate();
            }
            service.OnStartCommand(intent, 0, ++startId);
        });

        /// <summary>
        /// The id is ignored and every notification is appended. Android replaces a shown
        /// notification that has the same id.
        /// </summary>
        internal static void Notify(int id, Notification notification) => Posted.Add(notification);
        #endregion

        #region What the user does
        /// <summary>The top activity's visible views that have ids, in layout order: the id name, what it shows, and (disabled).</summary>
        public static List<string> Screen()
        {
            var lines = new List<string>();
            void Walk(View view)
            {
                if (view.Visibility != ViewStates.Visible) return;
                var name = IdName(view.Id);
                var shows = view.Describe();
                if (name != null) lines.Add(name + (shows == null ? "" : ": " + shows) + (view.Enabled ? "" : " (disabled)"));
                if (view is ViewGroup group) foreach (var child in group.Children) Walk(child);
            }
            if (Top?.Content != null) Walk(Top.Content);
            return lines;
        }

        /// <summary>Starts an activity of the app by class name, with string extras, as `am start` does.</summary>
        public static void Start(string className, IDictionary<string, string> extras = null)
        {
            var type = App.GetTypes().FirstOrDefault(t => t.Name == className && typeof(Activity).IsAssignableFrom(t))
                ?? throw new RefusedException("No activity " + className);
            var intent = new Intent(AppContext, type);
            foreach (var extra in extras ?? new Dictionary<string, string>()) intent.PutExtra(extra.Key, extra.Value);
            StartActivity(intent);
            RunUntilIdle();
        }

        /// <summary>The view with that id name on the top activity; throws when there is none.</summary>
        public static View Find(string idName)
        {
            var view = ResourceClass.GetNestedType("Id").GetField(idName) == null ? null : Top?.Content?.Find(IdOf(idName));
            return view ?? throw new RefusedException("No view " + idName + " on the screen");
        }

        static T Usable<T>(string idName) where T : View
        {
            var view = Find(idName);
            if (!view.Shown) throw new RefusedException(idName + " is hidden");
            if (!view.Enabled) throw new RefusedException(idName + " is disabled");
            return view as T ?? throw new RefusedException(idName + " is not a " + typeof(T).Name);
        }

        public static void Tap(string idName)
        {
            var view = Usable<View>(idName);
            Post(view.PerformClick);
            RunUntilIdle();
        }

        public static void Pick(string idName, int position)
        {
            var spinner = Usable<Spinner>(idName);
            if (spinner.Adapter == null || position < 0 || position >= spinner.Adapter.Count)
                throw new RefusedException(idName + " has no item " + position);
            Post(() => spinner.SetSelection(position));
            RunUntilIdle();
        }

        /// <summary>Text into an EditText; HH:MM into a TimePicker.</summary>
        public static void Type(string idName, string text)
        {
            var view = Usable<View>(idName);
            if (view is TimePicker picker)
            {
                var parts = text.Split(':');
                if (parts.Length != 2 || !int.TryParse(parts[0], out var hour) || !int.TryParse(parts[1], out var minute)
                    || hour < 0 || hour > 23 || minute < 0 || minute > 59)
                    throw new RefusedException("Not a time: " + text);
                picker.Hour = hour;
                picker.Minute = minute;
            }
            else if (view is EditText edit) edit.Text = text;
            else throw new RefusedException(idName + " takes no text");
            RunUntilIdle();
        }

        public static void Back()
        {
            if (Top == null) throw new RefusedException("Nothing is open");
            Post(() =>
            {
                Finish();
                if (Top != null) Resume(Top);
            });
            RunUntilIdle();
        }

        /// <summary>The alarm set last goes off.</summary>
        public static void Alarm()
        {
            var alarm = Alarms.LastOrDefault() ?? throw new RefusedException("No alarm is set");
            alarm.Operation.Send();
            RunUntilIdle();
        }

        /// <summary>Taps the notification posted last.</summary>
        public static void TapNotification()
        {
            var notification = Posted.LastOrDefault() ?? throw new RefusedException("No notification");
            notification.ContentIntent.Send();
            RunUntilIdle();
        }
        #endregion
    }
}
