// Stands in for Android.Util (units, display metrics), Android.OS (Bundle, Environment), Android.Net.Uri and Android.Webkit.MimeTypeMap.
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
    }

    public static class TypedValue
    {
        /// <summary>
        /// Only Dip and Sp are scaled here. Pt, In and Mm return the value unchanged, unlike
        /// Android, which converts them through the display's xdpi.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            unit == ComplexUnitType.Dip ? value * metrics.Density : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public void PutBoolean(string key, bool value) => map[key] = value;
        public void PutInt(string key, int value) => map[key] = value;
        public void PutString(string key, string value) => map[key] = value;
        public bool GetBoolean(string key) => GetBoolean(key, false);
        public bool GetBoolean(string key, bool defaultValue) => map.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public int GetInt(string key) => GetInt(key, 0);
        public int GetInt(string key, int defaultValue) => map.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => map.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    // The phone's storage: <dados>/sdcard
    public static class Environment
    {
        public static string DirectoryDownloads => "Download";
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Host.ExternalStorage);
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Path.Combine(Host.ExternalStorage, type));
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text, string path) { this.text = text; Path = path; }

        public string Path { get; }
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath, file.AbsolutePath);
        public static Uri Parse(string uriString) => new Uri(uriString, uriString.StartsWith("file://") ? uriString.Substring(7) : null);
        public override string ToString() => text;
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            ["pdf"] = "application/pdf", ["txt"] = "text/plain", ["html"] = "text/html", ["htm"] = "text/html", ["xml"] = "text/xml",
            ["csv"] = "text/comma-separated-values", ["png"] = "image/png", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg",
            ["gif"] = "image/gif", ["zip"] = "application/zip", ["rtf"] = "application/rtf", ["doc"] = "application/msword",
            ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension, out var t) ? t : null;
    }
}
