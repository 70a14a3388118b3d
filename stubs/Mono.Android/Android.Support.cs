// Stand-in for the Android support libraries (Android.Support.V4.App, Android.Support.V7.App):
// fragments and their manager, AppCompatActivity, AlertDialog and the notification compat classes.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.Support.V4.App
{
    public class Fragment
    {
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Bundle Arguments { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public string GetString(int resId) => Phone.GetString(resId);
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentManager SupportFragmentManager => new FragmentManager(this);
    }

    public class FragmentManager
    {
        readonly FragmentActivity activity;

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(activity);
    }

    public class FragmentTransaction
    {
        readonly FragmentActivity activity;
        int containerViewId;
        Fragment fragment;

        internal FragmentTransaction(FragmentActivity activity) { this.activity = activity; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            this.containerViewId = containerViewId;
            this.fragment = fragment;
            return this;
        }

        /// <summary>Posted: the fragment is created and its view put into the container on the UI loop.</summary>
        public int Commit()
        {
            Phone.Post(() =>
            {
                var container = activity.FindViewById<ViewGroup>(containerViewId);
                fragment.Activity = activity;
                fragment.OnCreate(null);
                var view = fragment.OnCreateView(new LayoutInflater(activity), container, null);
                container.RemoveAllViews();
                if (view != null) container.AddView(view);
            });
            // Always 0 in this stub. Android returns a negative number when the transaction was
            // not added to the back stack.
            return 0;
        }
    }

    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context) { }

            /// <summary>
            /// The icon, group, sound and vibration setters change nothing in this stub, so only
            /// the title, text and content intent reach the notification that Notify hands to the
            /// phone.
            /// </summary>
            public Builder SetSmallIcon(int icon) { return this; }
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetGroup(string groupKey) { return this; }
            public Builder SetSound(Android.Net.Uri sound) { return this; }
            public Builder SetVibrate(long[] pattern) { return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Notification Build() => notification;
        }
    }

    public class NotificationManagerCompat
    {
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public void Notify(int id, Notification notification) => Phone.Notify(id, notification);
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity { }

    public class AlertDialog
    {
        public string Title { get; private set; }
        public string Message { get; private set; }

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { return this; }

            public AlertDialog Show()
            {
                Phone.Dialogs.Add(dialog);
                return dialog;
            }
        }
    }
}
