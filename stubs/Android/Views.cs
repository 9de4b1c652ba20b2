// Stands in for Android.Views (View, ViewGroup, LayoutInflater building views from the app's layout XML), animations and the keyboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views.Animations;
using Android.Widget;

namespace Android.OS
{
    public interface IBinder { }
}

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, CenterHorizontal = 1, CenterVertical = 16, Center = 17 }

    public interface IMenuItem
    {
        bool IsChecked { get; }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        ViewStates visibility;
        bool enabled = true;
        IOnClickListener listener;
        internal ViewGroup ParentGroup;
        internal bool WindowRoot;
        internal Graphics.Color? Background;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public virtual int Id { get; set; } = NoId;
        public Java.Lang.Object Tag { get; set; }
        public string ContentDescription { get; set; }
        public ViewStates Visibility { get => visibility; set { Touch(); visibility = value; } }
        public bool Enabled { get => enabled; set { Touch(); enabled = value; } }
        public bool IsFocused => (Context as Activity)?.CurrentFocus == this;
        public IBinder WindowToken => Attached ? Token.Instance : null;

        public event EventHandler Click;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public void SetOnClickListener(IOnClickListener l) => listener = l;

        internal bool Clickable => listener != null || Click != null;

        public virtual bool PerformClick()
        {
            if (listener != null) listener.OnClick(this);
            else if (Click != null) Click(this, EventArgs.Empty);
            else return false;
            return true;
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public View FindViewById(int id) => id == NoId ? null : Find(v => v.Id == id);
        public View FindViewWithTag(Java.Lang.Object tag) => Find(v => tag != null && tag.Equals(v.Tag));

        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        public void SetBackgroundColor(Graphics.Color color) { Touch(); Background = color; }
        /// <summary>
        /// Padding and minimum width are dropped in this stub, while Android stores them and lays
        /// the view out with them.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetMinimumWidth(int minWidth) { }
        /// <summary>
        /// The animation is not run in this stub, unlike Android, which plays it on the view.
        /// </summary>
        public void StartAnimation(Animation animation) { }
        public void JumpDrawablesToCurrentState() { }

        /// <summary>
        /// Here focus is always given and true is returned, even for a hidden or disabled view,
        /// whereas Android returns false when the view cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            (Context as Activity)?.SetFocus(this);
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused) ((Activity)Context).SetFocus(null);
        }

        internal virtual void FocusChanged(bool hasFocus) { }

        // In the window (activity or shown dialog): only the UI thread may touch it, as on Android.
        internal bool Attached
        {
            get
            {
                var v = this;
                while (v.ParentGroup != null) v = v.ParentGroup;
                return v.WindowRoot;
            }
        }

        internal bool Shown
        {
            get
            {
                for (var v = this; v != null; v = v.ParentGroup) if (v.visibility != ViewStates.Visible) return false;
                return true;
            }
        }

        protected void Touch()
        {
            if (Host.Started && !Host.OnUiThread && Attached)
                throw new Java.Lang.RuntimeException("Android.Views.ViewRootImpl+CalledFromWrongThreadException: Only the original thread that created a view hierarchy can touch its views.");
        }

        sealed class Token : Java.Lang.Object, IBinder
        {
            internal static readonly Token Instance = new Token();
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public void AddView(View child)
        {
            Touch();
            if (child.ParentGroup != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            children.Add(child);
        }

        public void RemoveView(View view)
        {
            Touch();
            if (!children.Contains(view)) return;
            (Context as Activity)?.Removing(view);
            children.Remove(view);
            view.ParentGroup = null;
        }

        public void RemoveAllViews()
        {
            Touch();
            foreach (var c in children.ToList()) RemoveView(c);
        }

        internal override View Find(Func<View, bool> match)
        {
            if (match(this)) return this;
            foreach (var c in children)
            {
                var found = c.Find(match);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly FragmentManager fragments;

        internal LayoutInflater(Context context, FragmentManager fragments)
        {
            Context = context;
            this.fragments = fragments;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => context is Activity a ? a.LayoutInflater : new LayoutInflater(context, null);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var res = Resources.Instance;
            string name = res.NameOf(resource);
            string file = name == null ? null : Path.Combine(res.Folder, name + ".xml");
            if (name == null || !name.StartsWith("layout/") || !File.Exists(file))
                throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " (" + name + ")");
            var view = Create(XDocument.Load(file).Root, root);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        View Create(XElement e, ViewGroup parent)
        {
            string tag = e.Name.LocalName;
            if (tag == "fragment") return CreateFragment(e, parent);
            var type = TypeOf(tag);
            // An unknown tag falls back to a plain ViewGroup or View here, while Android's
            // inflater throws an InflateException for a class it cannot find.
            var view = type != null ? (View)Activator.CreateInstance(type, Context) : e.HasElements ? new ViewGroup(Context) : new View(Context);
            var res = Resources.Instance;
            // Only the attributes in this switch are applied. Others, such as layout sizes, are
            // ignored, unlike Android, which applies each one the view supports.
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == android))
            {
                string v = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = Id(v); break;
                    case "text": if (view is TextView t) t.Text = res.Resolve(v); break;
                    case "hint": if (view is TextView h) h.Hint = res.Resolve(v); break;
                    case "contentDescription": view.ContentDescription = res.Resolve(v); break;
                    case "visibility": view.Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                    case "checked": if (view is CompoundButton c) c.Checked = v == "true"; break;
                    case "enabled": view.Enabled = v != "false"; break;
                    case "tag": view.Tag = v; break;
                }
            }
            if (view is ViewGroup g)
                foreach (var child in e.Elements()) g.AddView(Create(child, g));
            return view;
        }

        View CreateFragment(XElement e, ViewGroup parent)
        {
            string cls = (string)e.Attribute(android + "name") ?? (string)e.Attribute("class");
            if (fragments == null) throw new Java.Lang.IllegalStateException("<fragment> inflated without a FragmentManager: " + cls);
            var fragment = (Fragment)Activator.CreateInstance(TypeOf(cls) ?? throw new Java.Lang.IllegalArgumentException("ClassNotFoundException: " + cls));
            return fragments.AddFromLayout(fragment, Id((string)e.Attribute(android + "id")), (string)e.Attribute(android + "tag"), parent);
        }

        static int Id(string value)
        {
            if (value == null) return View.NoId;
            string name = value.Substring(value.IndexOf('/') + 1);
            return value.StartsWith("@android:") ? Resources.Instance.GetIdentifier(name, "id", "android") : Resources.Instance.IdOf(name);
        }

        // Tag name to class: short names are Android widgets; full names are matched (case aside) in the loaded assemblies.
        static Type TypeOf(string tag)
        {
            lock (types)
            {
                if (types.TryGetValue(tag, out var known)) return known;
                var own = typeof(View).Assembly;
                Type found = tag.Contains('.') ? null : own.GetType("Android.Widget." + tag) ?? own.GetType("Android.Views." + tag);
                if (found == null && tag.Contains('.'))
                {
                    string full = tag.StartsWith("com.google.") ? tag.Substring(11) : tag;
                    foreach (var r in Host.App.GetReferencedAssemblies()) try { Assembly.Load(r); } catch { }
                    found = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(full, false, true)).FirstOrDefault(t => t != null);
                }
                return types[tag] = found;
            }
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object { }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            if (Resources.Instance.NameOf(id)?.StartsWith("anim/") != true) throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            // The animation XML is not read, and an empty Animation comes back for any anim/
            // resource, while Android parses the resource.
            return new Animation();
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { ImeNull = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }

    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// The flags argument is ignored in this stub. Android honours it, for example keeping an
        /// explicitly shown keyboard open when ImplicitOnly is passed.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}
