// Stand-in for the smaller Android namespaces that Handy calls (Android.Graphics, Android.Media,
// Android.Net, Android.OS, Android.Runtime, Android.Resource) and for Java.Util.Calendar.
using System;
using StandIn;

namespace Android
{
    /// <summary>The framework's own resources.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0, Bold = 1 }

    public class Typeface
    {
        /// <summary>Fails as a device does when the font file is not among the assets.</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            if (!mgr.Exists(path)) throw new Exception("Font asset not found " + path);
            return new Typeface();
        }
    }

    public class Bitmap
    {
        internal Bitmap(int width, int height) { Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (src == null) throw new NullReferenceException("src");
            return new Bitmap(dstWidth, dstHeight);
        }

        /// <summary>A device frees the pixels here; the stand-in holds none.</summary>
        public void Recycle() { }
    }

    public static class BitmapFactory
    {
        /// <summary>Reads the size of a PNG or a JPEG; other bytes give null, as a device's decoder does.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var d = new ReadOnlySpan<byte>(data, offset, length);
            if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return new Bitmap(BigEndian(d, 16, 4), BigEndian(d, 20, 4));
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return null;
            for (int i = 2; i + 9 < d.Length;)
            {
                if (d[i] != 0xFF) return null;
                byte marker = d[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return new Bitmap(BigEndian(d, i + 7, 2), BigEndian(d, i + 5, 2));
                i += 2 + BigEndian(d, i + 2, 2);
            }
            return null;
        }

        static int BigEndian(ReadOnlySpan<byte> d, int at, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | d[at + i];
            return value;
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4 }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => new Android.Net.Uri("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;
        internal Uri(string uri) { this.uri = uri; }
        public override string ToString() => uri;
    }

    /// <summary>Reports the phone's one network.</summary>
    public class ConnectivityManager
    {
        public NetworkInfo[] GetAllNetworkInfo() => new[] { new NetworkInfo(Phone.Online ? NetworkInfo.State.Connected : NetworkInfo.State.Disconnected) };
    }

    public class NetworkInfo
    {
        public enum State { Connecting, Connected, Suspended, Disconnecting, Disconnected, Unknown }

        readonly State state;
        internal NetworkInfo(State state) { this.state = state; }
        public State GetState() => state;
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;
    }

    public interface IBinder { }

    public enum BuildVersionCodes { Lollipop = 21, M = 23, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at API level 28 in this stub, while a device reports its own level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public class GeneratedEnumAttribute : Attribute { }

    /// <summary>Names the app's Resource class, so that the phone can read its ids.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}

namespace Java.Util
{
    public enum CalendarField { HourOfDay = 11, Minute = 12 }

    /// <summary>Java's Calendar in the local time zone, for the fields Handy sets.</summary>
    public class Calendar
    {
        DateTimeOffset time = DateTimeOffset.Now;

        public static Calendar Instance => new Calendar();

        public long TimeInMillis
        {
            get => time.ToUnixTimeMilliseconds();
            set => time = DateTimeOffset.FromUnixTimeMilliseconds(value).ToLocalTime();
        }

        /// <summary>
        /// Any field other than HourOfDay is treated as Minute in this stub, unlike Java's
        /// Calendar, which sets the field it is given.
        /// </summary>
        public void Set(CalendarField field, int value)
        {
            var local = time.LocalDateTime;
            local = field == CalendarField.HourOfDay ? local.AddHours(value - local.Hour) : local.AddMinutes(value - local.Minute);
            time = new DateTimeOffset(local, TimeZoneInfo.Local.GetUtcOffset(local));
        }
    }
}
