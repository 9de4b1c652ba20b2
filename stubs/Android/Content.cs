// Stands in for Android.Content (Context, Intent, broadcasts), Android.Content.Res.Resources, permissions and the Support v4 helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views.InputMethods;

namespace Android
{
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";

        public virtual Res.Resources Resources => Res.Resources.Instance;

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only input_method gives a service here; Android returns services for many other names,
        /// while this stub gives null.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name == InputMethodService ? new InputMethodManager() : null;

        // The phone shows the intent (e.g. the file a viewer would open).
        public virtual void StartActivity(Intent intent)
        {
            // Unlike Android, which starts a matching activity and throws
            // ActivityNotFoundException when none exists, this stub only records the intent in
            // Host.Opened.
            lock (Host.Opened) Host.Opened.Add(intent);
        }
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 0x1, ClearTop = 0x4000000, NewTask = 0x10000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }

        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;

        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly string action;
        public IntentFilter(string action) { this.action = action; }
        public int Priority { get; set; }
        internal bool Matches(Intent intent) => intent.Action == action;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.Res
{
    // Reads Resources/values/*.xml beside the app assembly; names, ids and types come from the app's Resource class.
    public class Resources : Java.Lang.Object
    {
        internal static Resources Instance;
        internal readonly string Folder;
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static readonly Dictionary<string, int> system = new Dictionary<string, int>
        {
            ["id/search_src_text"] = Widget.SearchView.SrcText, ["id/search_close_btn"] = Widget.SearchView.CloseButton,
            ["id/search_mag_icon"] = Widget.SearchView.MagIcon
        };
        int synthetic = 0x7F7F0000;

        internal Resources(Assembly app)
        {
            Folder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(app.Location), "Resources");
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            foreach (var kind in resource?.GetNestedTypes() ?? new Type[0])
            {
                string type = kind.Name == "Animation" ? "anim" : kind.Name.ToLowerInvariant();
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                    Register(type + "/" + f.Name, (int)f.GetRawConstantValue());
            }
            foreach (var pair in system) Register(pair.Key, pair.Value);
            if (!Directory.Exists(System.IO.Path.Combine(Folder, "values"))) return;
            foreach (var file in Directory.GetFiles(System.IO.Path.Combine(Folder, "values"), "*.xml"))
                foreach (var e in XDocument.Load(file).Root.Elements())
                    values[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e.Value;
        }

        void Register(string name, int id)
        {
            if (!names.ContainsKey(id)) names[id] = name;
            if (!ids.ContainsKey(name)) ids[name] = id;
        }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetString(int id) => Text(Value(id, "string"));

        public Color GetColor(int id)
        {
            string v = Value(id, "color");
            while (v.StartsWith("@color/")) v = values[v.Substring(1)];
            return Color.ParseColor(v);
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var m = Regex.Match(name, @"^(?:([\w.]+):)?(?:(\w+)/)?(\w+)$");
            if (!m.Success) return 0;
            string key = (m.Groups[2].Success ? m.Groups[2].Value : defType) + "/" + m.Groups[3].Value;
            string package = m.Groups[1].Success ? m.Groups[1].Value : defPackage;
            // Only the three search view ids exist for the android package in this stub; Android
            // resolves every public system resource.
            if (package == "android") return system.TryGetValue(key, out int s) ? s : 0;
            return ids.TryGetValue(key, out int id) ? id : 0;
        }

        // "type/name" of an id, or null
        internal string NameOf(int id) => names.TryGetValue(id, out var n) ? n : null;

        // An id the layout declares but the Resource class lacks gets a number of its own.
        internal int IdOf(string name)
        {
            if (!ids.TryGetValue("id/" + name, out int id)) Register("id/" + name, id = synthetic++);
            return id;
        }

        // android:text="@string/x" or a literal
        internal string Resolve(string text) =>
            text.StartsWith("@string/") && values.TryGetValue(text.Substring(1), out var v) ? Text(v) : text;

        string Value(int id, string type)
        {
            string name = NameOf(id);
            if (name == null || !name.StartsWith(type + "/") || !values.TryGetValue(name, out var v))
                throw new NotFoundException(type + " resource ID #0x" + id.ToString("x"));
            return v;
        }

        static string Text(string raw)
        {
            // Whitespace runs collapse even inside double quotes here, unlike Android, which keeps
            // the whitespace of a quoted string.
            string t = Regex.Replace(raw.Trim(), @"\s+", " ");
            if (t.Length > 1 && t[0] == '"' && t[t.Length - 1] == '"') t = t.Substring(1, t.Length - 2);
            return Regex.Replace(t, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Support.V4.Content
{
    // Delivers in process: receivers matched at send time, called on the UI thread unless unregistered meanwhile.
    public class LocalBroadcastManager : Java.Lang.Object
    {
        static LocalBroadcastManager instance;
        readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        internal static void Reset() => instance = null;

        public static LocalBroadcastManager GetInstance(Context context) => instance ?? (instance = new LocalBroadcastManager());

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers) receivers.RemoveAll(r => r.Key == receiver);
        }

        public bool SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (receivers) targets = receivers.Where(r => r.Value.Matches(intent)).Select(r => r.Key).ToList();
            if (targets.Count == 0) return false;
            Host.Post(() =>
            {
                foreach (var r in targets)
                {
                    bool registered;
                    lock (receivers) registered = receivers.Any(x => x.Key == r);
                    if (registered) r.OnReceive(Application.Context, intent);
                }
            });
            return true;
        }
    }

    // The phone's user has granted the storage permission.
    public static class ContextCompat
    {
        /// <summary>
        /// Always Granted whatever the permission, unlike Android, which reports the actual grant
        /// state.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Empty in this stub: Android shows the system permission dialog and later calls the
        /// activity's OnRequestPermissionsResult, which never happens here.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) { }
    }
}
