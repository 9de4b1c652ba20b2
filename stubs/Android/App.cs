// Stands in for Android.App: Application, Activity (lifecycle, title, UI thread), ActivityAttribute and the dialogs the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
    }

    public class Application : Context
    {
        static readonly Application instance = new Application();
        public static Context Context => instance;
    }

    public class Activity : Context
    {
        FragmentManager fragments;
        LayoutInflater inflater;
        View focus;
        internal bool Finished;
        readonly System.Collections.Concurrent.BlockingCollection<Action> looper = Host.Queue;

        public Activity()
        {
            Window = new Window(new FrameLayout(this) { WindowRoot = true });
        }

        public string Title { get; set; }
        public Window Window { get; }
        public FragmentManager FragmentManager => fragments ?? (fragments = new FragmentManager(this, null));
        public LayoutInflater LayoutInflater => inflater ?? (inflater = new LayoutInflater(this, FragmentManager));
        public View CurrentFocus => focus != null && focus.Attached ? focus : null;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate()) Finish();
        }

        public void SetContentView(int layoutResID) => LayoutInflater.Inflate(layoutResID, (ViewGroup)Window.DecorView, true);

        public T FindViewById<T>(int id) where T : View => (T)Window.DecorView.FindViewById(id);
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public void RunOnUiThread(Action action) => Host.RunOnUiThread(action, looper);

        // Started by the phone, in Android's order, with the label as title; fragments follow the activity's state.
        internal void Launch(Bundle savedInstanceState = null)
        {
            Title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
            OnCreate(savedInstanceState);
            FragmentManager.ExecutePendingTransactions();
            FragmentManager.Dispatch(Fragment.ViewCreated);
            OnStart();
            FragmentManager.Dispatch(Fragment.Started);
            OnResume();
            FragmentManager.Dispatch(Fragment.Resumed);
        }

        // Rotation: Android saves the fragments' state, destroys this activity and starts a new one of its class from that state.
        internal Activity Recreate()
        {
            var saved = FragmentManager.Save();
            Finish();
            var nova = (Activity)Activator.CreateInstance(GetType());
            nova.FragmentManager.Restore(FragmentManager, saved);
            nova.Launch(new Bundle());
            return nova;
        }

        /// <summary>
        /// Pause, stop and destroy run at once inside this call in this stub, for the activity and
        /// its fragments, whereas Android's Finish only asks for the activity to close and delivers
        /// those callbacks later from its main loop.
        /// </summary>
        public void Finish()
        {
            if (Finished) return;
            Finished = true;
            FragmentManager.Dispatch(Fragment.Started);
            OnPause();
            FragmentManager.Dispatch(Fragment.ViewCreated);
            OnStop();
            FragmentManager.Dispatch(Fragment.Initializing);
            OnDestroy();
        }

        // A focused view taken out of the window loses the focus first, telling its listeners.
        internal void Removing(View view)
        {
            for (var v = focus; v != null; v = v.ParentGroup)
                if (v == view) { SetFocus(null); return; }
        }

        internal void SetFocus(View view)
        {
            if (focus == view) return;
            var old = focus;
            focus = view;
            old?.FocusChanged(false);
            view?.FocusChanged(true);
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal bool Cancelable = true;
        internal View Content;
        public bool IsShowing { get; private set; }

        public void Show()
        {
            Host.CheckLooper();
            if (IsShowing) return;
            IsShowing = true;
            Host.Dialogs.Add(this);
            if (Content != null) Content.WindowRoot = true;
        }

        // From another thread, Android posts the dismissal to the dialog's thread.
        public void Dismiss()
        {
            if (Host.Started && !Host.OnUiThread) { Host.Post(Dismiss); return; }
            IsShowing = false;
            Host.Dialogs.Remove(this);
            if (Content != null) Content.WindowRoot = false;
        }
    }

    public class AlertDialog : Dialog
    {
        internal string Title, Message;
        // Buttons as the screen shows them: negative, neutral, positive
        internal readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();

        internal void Press(int index)
        {
            var button = Buttons[index];
            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            (string, int, EventHandler<DialogClickEventArgs>)? yes, no;

            /// <summary>
            /// The context is ignored in this stub; Android's builder uses it for the dialog's
            /// theme and resources.
            /// </summary>
            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetView(View view) { dialog.Content = view; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                yes = (text, -1, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                no = (text, -2, handler);
                return this;
            }

            /// <summary>
            /// Each call hands back the same dialog object in this stub, with its buttons rebuilt,
            /// whereas Android's Create makes a new dialog every time.
            /// </summary>
            public AlertDialog Create()
            {
                dialog.Buttons.Clear();
                if (no.HasValue) dialog.Buttons.Add(no.Value);
                if (yes.HasValue) dialog.Buttons.Add(yes.Value);
                return dialog;
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public static ProgressDialog Show(Context context, string title, string message)
        {
            var d = new ProgressDialog { Title = title, Message = message, Cancelable = false };
            d.Show();
            return d;
        }
    }
}

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        internal Window(View decor) { DecorView = decor; }
        public View DecorView { get; }
    }
}
