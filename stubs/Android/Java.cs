// Stands in for the Java interop types of Xamarin.Android the app uses (Java.Lang, Java.Lang.Reflect, Java.IO).
using System;
using System.Globalization;
using System.Reflection;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Class Class => new Class(GetType());

        public void Dispose() => Dispose(true);

        /// <summary>
        /// Does nothing here; in Xamarin.Android disposing releases the object's Java peer.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new Boxed(value);
        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(bool value) => new Boxed(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator int(Object value) => (int)((Boxed)value).Value;
        public static explicit operator bool(Object value) => (bool)((Boxed)value).Value;

        // java.lang.String, Integer, Boolean: equal by value
        sealed class Boxed : Object
        {
            internal readonly object Value;
            internal Boxed(object value) { Value = value; }
            public override bool Equals(object o) => o is Boxed b && Equals(Value, b.Value);
            public override int GetHashCode() => Value.GetHashCode();
            public override string ToString() => Value is bool b ? (b ? "true" : "false") : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public interface ICharSequence
    {
        int Length();
        char CharAt(int index);
    }

    public class Class : Object
    {
        readonly Type type;
        internal Class(Type type) { this.type = type; }

        public Reflect.Field GetDeclaredField(string name)
        {
            var f = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f == null) throw new NoSuchFieldException(name);
            return new Reflect.Field(f);
        }
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    public class Field : Object
    {
        readonly FieldInfo info;
        internal Field(FieldInfo info) { this.info = info; }

        public bool Accessible { get; set; }

        public void SetBoolean(Object obj, bool z)
        {
            // Throws a plain Java.Lang.Exception with a message prefix, where Android throws
            // Java.Lang.IllegalAccessException.
            if (!Accessible && !info.IsPublic) throw new Exception("IllegalAccessException: " + info.Name);
            info.SetValue(obj, z);
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
    }
}
