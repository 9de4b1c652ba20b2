// Stands in for Android.Graphics (Color, bitmaps, canvas, paint) and Drawables without pixels: a bitmap keeps its resource name and tint.
using System;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a;
        }

        public Color(int argb) : this((argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF, (argb >> 24) & 0xFF) { }

        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);

        public int ToArgb() => A << 24 | R << 16 | G << 8 | B;

        public static implicit operator int(Color color) => color.ToArgb();

        public static Color ParseColor(string colorString)
        {
            string hex = colorString.TrimStart('#');
            if (hex.Length != 6 && hex.Length != 8) throw new Java.Lang.IllegalArgumentException("Unknown color");
            int v = Convert.ToInt32(hex, 16);
            return hex.Length == 6 ? new Color(v | unchecked((int)0xFF000000)) : new Color(v);
        }

        public override string ToString() => A == 255 ? $"#{R:X2}{G:X2}{B:X2}" : $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public class Bitmap : Java.Lang.Object
    {
        internal string Name;
        internal Color? Tint;

        /// <summary>
        /// Config and isMutable are ignored; only the name and tint are copied.
        /// </summary>
        public Bitmap Copy(Config config, bool isMutable) => new Bitmap { Name = Name, Tint = Tint };
        public Config GetConfig() => Config.Argb8888;

        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config();
        }
    }

    public static class BitmapFactory
    {
        // Missing art is a blank placeholder named after the resource; an id that is no drawable gives null.
        public static Bitmap DecodeResource(Resources res, int id)
        {
            string name = res.NameOf(id);
            return name != null && name.StartsWith("drawable/") ? new Bitmap { Name = name.Substring(9) } : null;
        }
    }

    public class ColorFilter : Java.Lang.Object { }

    public class PorterDuffColorFilter : ColorFilter
    {
        internal readonly Color Color;
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            public static readonly Mode SrcIn = new Mode();
        }
    }

    public class Paint : Java.Lang.Object
    {
        internal ColorFilter Filter;
        public ColorFilter SetColorFilter(ColorFilter filter) => Filter = filter;
    }

    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap target;
        public Canvas(Bitmap bitmap) { target = bitmap; }

        /// <summary>
        /// Position is ignored; the stub records the drawn bitmap's name and any tint, with no
        /// pixels.
        /// </summary>
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            target.Name = bitmap.Name;
            if (paint?.Filter is PorterDuffColorFilter f) target.Tint = f.Color;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// Empty in this stub, unlike Android, which tints the drawable.
        /// </summary>
        public virtual void SetTint(int tintColor) { }
    }
}
