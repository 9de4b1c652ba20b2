// Stands in for Android.Text: text watchers, the editable buffer of a text field and the text-changed event arguments.
using System;
using System.Text;
using Android.Widget;
using Java.Lang;

namespace Android.Text
{
    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public interface IEditable : ICharSequence { }

    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly StringBuilder text;
        readonly TextView owner;

        public SpannableStringBuilder(string text) : this(text, null) { }

        internal SpannableStringBuilder(string text, TextView owner)
        {
            // A null text gives an empty buffer in this stub, unlike Android's
            // SpannableStringBuilder, which throws a NullPointerException on null.
            this.text = new StringBuilder(text ?? "");
            this.owner = owner;
        }

        // > 0 while the buffer tells its watchers about an edit made in it (typing), 0 for setText
        public int TextWatcherDepth { get; private set; }

        public int Length() => text.Length;
        public char CharAt(int index) => text[index];
        public override string ToString() => text.ToString();

        internal void Edit(int start, int end, string with)
        {
            TextWatcherDepth++;
            try
            {
                owner?.Before(this, start, end - start, with.Length);
                text.Remove(start, end - start).Insert(start, with);
                owner?.Changed(this, start, end - start, with.Length);
                owner?.After(this);
            }
            finally { TextWatcherDepth--; }
        }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(ICharSequence text, int start, int before, int after)
        {
            Text = text?.ToString();
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}
