// Stand-in for Android.Views and Android.Widget: the views that Handy's layouts hold, the layout
// inflater, and spinners with their array adapters. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using StandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View
    {
        public int Id { get; set; }
        public Context Context { get; internal set; }
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>True when this view and every parent are visible.</summary>
        internal bool Shown => Visibility == ViewStates.Visible && (Parent == null || Parent.Shown);

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        /// <summary>What the phone prints after the view's id name; null prints the name alone.</summary>
        internal virtual string Describe() => null;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public void AddView(View child) { child.Parent = this; Children.Add(child); }

        public void RemoveAllViews() => Children.Clear();

        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (var child in Children)
            {
                var found = child.Find(id);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class LayoutInflater
    {
        readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root) => Phone.Inflate(context, resource);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup { }

    public class TextView : View
    {
        string text = "";

        /// <summary>Never null: no text is the empty string, as on a device.</summary>
        public string Text { get => text; set => text = value ?? ""; }

        public void SetTypeface(Typeface tf, TypefaceStyle style) { }

        internal override string Describe() => text == "" ? null : text;
    }

    public class EditText : TextView { }

    public class Button : TextView { }

    public class ImageView : View
    {
        internal Bitmap Bitmap;

        public void SetImageBitmap(Bitmap bm) => Bitmap = bm;

        internal override string Describe() => Bitmap == null ? "no picture" : "picture " + Bitmap.Width + "x" + Bitmap.Height;
    }

    public class ProgressBar : View
    {
        internal override string Describe() => "spinning";
    }

    public class TimePicker : View
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int CurrentHour { get => Hour; set => Hour = value; }
        public int CurrentMinute { get => Minute; set => Minute = value; }

        internal override string Describe() => Hour.ToString("00") + ":" + Minute.ToString("00");
    }

    public class AdapterView : ViewGroup
    {
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        ArrayAdapter adapter;
        int selected = -1, notified = -1;
        TextView selectedView;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>A new adapter selects its first item, and that selection is reported again.</summary>
        public ArrayAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                notified = -1;
                selected = -1;
                SetSelection(0);
            }
        }

        public object SelectedItem => selected < 0 ? null : adapter.GetItem(selected);
        public int SelectedItemPosition => selected;

        /// <summary>
        /// The item view is made now; ItemSelected is posted, as a layout pass reports it. A position
        /// the adapter lacks, as any in an empty one, leaves nothing selected.
        /// </summary>
        public void SetSelection(int position)
        {
            selected = adapter != null && position >= 0 && position < adapter.Count ? position : -1;
            selectedView = selected < 0 ? null : adapter.GetView(selected);
            Phone.Post(() =>
            {
                if (selected == notified || selected < 0) return;
                notified = selected;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(selected));
            });
        }

        internal override string Describe() => selectedView?.Text ?? "(empty)";
    }

    public class ArrayAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList objects;

        public ArrayAdapter(Context context, int resource, IList objects)
        {
            this.context = context;
            this.resource = resource;
            this.objects = objects;
        }

        public int Count => objects.Count;

        public object GetItem(int position) => objects[position];

        /// <summary>Inflates the item layout, whose root must be a TextView, and shows the item's text.</summary>
        internal TextView GetView(int position)
        {
            var view = (TextView)Phone.Inflate(context, resource);
            view.Text = GetItem(position)?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (IList)objects) { }
    }
}
