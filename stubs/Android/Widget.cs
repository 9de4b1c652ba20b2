// Stands in for Android.Widget: text views, buttons, check/radio buttons, layouts, SearchView and Toast, holding state and raising events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        SpannableStringBuilder buffer;
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        internal Color? TextColor;

        public TextView(Context context) : base(context) { buffer = new SpannableStringBuilder("", this); }

        public string Text { get => buffer.ToString(); set => SetText(value ?? ""); }
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId) { Handled = handled; ActionId = actionId; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
        }

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);
        public void SetTextColor(Color color) { Touch(); TextColor = color; }
        /// <summary>
        /// Hint colour and text size are ignored in this stub, unlike Android, which applies them
        /// to the view.
        /// </summary>
        public void SetHintTextColor(Color color) { }
        public void SetTextSize(ComplexUnitType unit, float size) { }

        // setText: watchers are told, with a new buffer whose TextWatcherDepth is 0
        void SetText(string text)
        {
            Touch();
            var old = buffer;
            Before(old, 0, old.Length(), text.Length);
            buffer = new SpannableStringBuilder(text, this);
            Changed(buffer, 0, old.Length(), text.Length);
            After(buffer);
        }

        internal void Before(ICharSequence s, int start, int count, int after)
        {
            foreach (var w in watchers.ToList()) w.BeforeTextChanged(s, start, count, after);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(s, start, count, after));
        }

        internal void Changed(ICharSequence s, int start, int before, int count)
        {
            foreach (var w in watchers.ToList()) w.OnTextChanged(s, start, before, count);
            TextChanged?.Invoke(this, new TextChangedEventArgs(s, start, before, count));
        }

        internal void After(SpannableStringBuilder s)
        {
            foreach (var w in watchers.ToList()) w.AfterTextChanged(s);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(s));
        }

        // The keyboard: clears the field, then types one character at a time into the buffer.
        internal virtual void Type(string text)
        {
            if (buffer.Length() > 0) buffer.Edit(0, buffer.Length(), "");
            foreach (char c in text) buffer.Edit(buffer.Length(), buffer.Length(), c.ToString());
        }

        // The keyboard's Done key
        internal virtual bool Ime()
        {
            if (EditorAction == null) return false;
            EditorAction(this, new EditorActionEventArgs(false, ImeAction.Done));
            return true;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public void SetSelection(int index)
        {
            // Only the bounds are checked and no cursor position is kept, while Android moves the
            // selection to the index.
            if (index < 0 || index > Text.Length) throw new IndexOutOfBoundsException("setSpan (" + index + " ... " + index + ") ends beyond length " + Text.Length);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                Touch();
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                if (value && this is RadioButton radio && ParentGroup is RadioGroup group) group.Uncheck(radio);
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // This returns true even with no click listener, unlike Android's CompoundButton,
            // which returns false in that case.
            return true;
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        internal void Uncheck(RadioButton keep)
        {
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton r && r != keep) r.Checked = false;
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; } = new Drawable();
        public void SetImageDrawable(Drawable drawable) { Touch(); Drawable = drawable; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class SearchView : LinearLayout
    {
        internal const int SrcText = 0x01020601, CloseButton = 0x01020602, MagIcon = 0x01020603;
        readonly EditText text;
        string old = "";

        public SearchView(Context context) : base(context)
        {
            text = new EditText(context) { Id = SrcText };
            AddView(text);
            AddView(new ImageView(context) { Id = CloseButton });
            AddView(new ImageView(context) { Id = MagIcon });
            text.TextChanged += (s, e) =>
            {
                if (text.Text == old) return;
                old = text.Text;
                QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, old));
            };
        }

        public string Query => text.Text;
        internal string QueryHint => text.Hint;

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public event EventHandler<FocusChangeEventArgs> QueryTextFocusChange;

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }

        public void SetQuery(string query, bool submit)
        {
            text.Text = query;
            // Even an empty or blank query is submitted here, unlike Android's SearchView, which
            // submits only a query that is non-empty after trimming.
            if (submit) Ime();
        }

        public void SetQueryHint(string hint) => text.Hint = hint;
        /// <summary>
        /// Iconified state and IME options are ignored in this stub, while Android applies them to
        /// the search field.
        /// </summary>
        public void SetIconifiedByDefault(bool iconified) { }
        public void SetImeOptions(ImeAction imeOptions) { }

        internal void Type(string query) => text.Type(query);

        internal bool Ime()
        {
            QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, Query));
            return true;
        }

        internal override void FocusChanged(bool hasFocus) => QueryTextFocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show()
        {
            Host.CheckLooper();
            // Nothing is drawn. The text is only added to Host.Toasts, and the duration passed to
            // MakeText is not kept.
            lock (Host.Toasts) Host.Toasts.Add(text);
        }
    }
}
