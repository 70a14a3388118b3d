// Stand-in for Android.App: activities, services, the application context, dialogs, alarms,
// pending intents and notifications. The phone (StandIn.Phone) runs their lifecycles.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Process { get; set; }
        public bool Enabled { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;
        internal bool Resumed;

        public Intent Intent { get; internal set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnNewIntent(Intent intent) { }

        public void SetContentView(int layoutResID) => Content = new LayoutInflater(this).Inflate(layoutResID, null);

        public T FindViewById<T>(int id) where T : View => (T)Content?.Find(id);
    }

    public static class Application
    {
        public static Context Context => Phone.AppContext;
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : Context
    {
        public virtual void OnCreate() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
    }

    public class ProgressDialog
    {
        public ProgressDialog(Context context) { Phone.ProgressDialogs.Add(this); }

        public bool Showing { get; private set; }

        /// <summary>
        /// The message is dropped in this stub, while Android's ProgressDialog shows it beside the
        /// spinner.
        /// </summary>
        public void SetMessage(string message) { }
        public void SetCancelable(bool flag) { }
        public void Create() { }
        public void Show() => Showing = true;
        public void Hide() => Showing = false;
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1 }

    /// <summary>One alarm as AlarmManager keeps it.</summary>
    public class Alarm
    {
        public AlarmType Type;
        public long TriggerAtMillis, IntervalMillis;
        public PendingIntent Operation;
    }

    public class AlarmManager
    {
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            Phone.Alarms.RemoveAll(alarm => alarm.Operation.Equals(operation));
            Phone.Alarms.Add(new Alarm { Type = type, TriggerAtMillis = triggerAtMillis, IntervalMillis = intervalMillis, Operation = operation });
        }
    }

    [Flags]
    public enum PendingIntentFlags { CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000 }

    public class PendingIntent
    {
        readonly bool activity;
        readonly int requestCode;

        PendingIntent(bool activity, int requestCode, Intent intent)
        {
            this.activity = activity;
            this.requestCode = requestCode;
            Intent = intent;
        }

        public Intent Intent { get; }

        /// <summary>
        /// The flags are ignored in this stub, so every call builds a new pending intent around the
        /// intent given. On Android, flags such as UpdateCurrent and CancelCurrent decide whether a
        /// matching pending intent is reused, cancelled or has its extras replaced.
        /// </summary>
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(false, requestCode, intent);

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(true, requestCode, intent);

        /// <summary>Two pending intents are the same when they start the same component in the same way.</summary>
        public override bool Equals(object obj) => obj is PendingIntent other && other.activity == activity
            && other.requestCode == requestCode && other.Intent.Component == Intent.Component;

        public override int GetHashCode() => HashCode.Combine(activity, requestCode, Intent.Component);

        public void Send()
        {
            if (activity) Phone.StartActivity(Intent);
            else Phone.StartService(Intent);
        }
    }

    public class Notification
    {
        public string Title, Text;
        public PendingIntent ContentIntent;
    }
}
