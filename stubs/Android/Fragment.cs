// Stands in for Android.App.Fragment, FragmentManager (back stack, child manager) and FragmentTransaction, with Android's lifecycle order.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum PopBackStackFlags { None = 0, Inclusive = 1 }

    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;
        internal int State;
        internal int ContainerId;
        internal bool InLayout;
        // The state a recreated fragment gets back in its callbacks until its view is made again.
        internal Bundle SavedState;
        FragmentManager child;

        public Activity Activity { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => child ?? (child = new FragmentManager(Activity, this) { State = State });
        public View View { get; internal set; }
        public int Id { get; internal set; }
        public string Tag { get; internal set; }

        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");
        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }

        internal void CreateView(ViewGroup container)
        {
            View = OnCreateView(new LayoutInflater(Activity, ChildFragmentManager), container, SavedState);
            if (InLayout && View == null) throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " did not create a view.");
            if (InLayout && View.Id == View.NoId) View.Id = Id;
            if (!InLayout && View != null) container.AddView(View);
            OnViewCreated(View, SavedState);
            OnActivityCreated(SavedState);
            if (View != null && savedViewState != null) ViewState(View, savedViewState, false);
            savedViewState = null;
            SavedState = null;
        }

        // Rotation: the state this fragment saves; one recreated and not shown again keeps the state it got.
        internal Bundle Save()
        {
            if (State < Created) return SavedState ?? new Bundle();
            var state = new Bundle();
            OnSaveInstanceState(state);
            SaveViewState();
            return state;
        }

        // Rotation: a new instance with the saved state, made as Android makes it, through the public constructor without parameters.
        internal Fragment Recreate(Bundle state)
        {
            if (GetType().GetConstructor(Type.EmptyTypes) == null)
                throw new Java.Lang.IllegalStateException("Unable to instantiate fragment " + GetType().FullName + ": could not find Fragment constructor");
            var f = (Fragment)Activator.CreateInstance(GetType());
            f.SavedState = state;
            f.savedViewState = savedViewState;
            f.ContainerId = ContainerId;
            f.Id = Id;
            f.Tag = Tag;
            return f;
        }

        // Back from the back stack, the new views with the same ids get the text and checks the old ones had.
        Dictionary<int, object> savedViewState;

        internal void SaveViewState()
        {
            if (View != null) ViewState(View, savedViewState = new Dictionary<int, object>(), true);
        }

        /// <summary>
        /// This stub saves and restores only the text of EditText views and the checked state of
        /// CompoundButton views with an id, whereas Android saves the state of every view with an
        /// id whose saving is enabled.
        /// </summary>
        static void ViewState(View v, Dictionary<int, object> state, bool save)
        {
            if (v.Id != View.NoId && (v is EditText || v is CompoundButton))
            {
                if (save) state[v.Id] = v is EditText e ? (object)e.Text : ((CompoundButton)v).Checked;
                else if (state.TryGetValue(v.Id, out var value))
                {
                    if (v is EditText e) e.Text = (string)value; else ((CompoundButton)v).Checked = (bool)value;
                }
            }
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++) ViewState(g.GetChildAt(i), state, save);
        }

        internal void DispatchChild(int state) => child?.Dispatch(state);
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly Fragment parent;
        internal int State;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<FragmentTransaction> stack = new List<FragmentTransaction>();
        readonly List<Action> pending = new List<Action>();

        internal FragmentManager(Activity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        public event EventHandler BackStackChanged;

        public interface IBackStackEntry
        {
            string Name { get; }
            string BreadCrumbTitle { get; }
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public int BackStackEntryCount => stack.Count;
        public IBackStackEntry GetBackStackEntryAt(int index) => stack[index];
        /// <summary>
        /// Both lookups search only the fragments currently added in this stub; Android also
        /// searches fragments that are still active but not added, such as those kept by the back
        /// stack.
        /// </summary>
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag);

        public bool ExecutePendingTransactions()
        {
            bool any = pending.Count > 0;
            while (pending.Count > 0)
            {
                var next = pending[0];
                pending.RemoveAt(0);
                next();
            }
            return any;
        }

        public void PopBackStack() => Enqueue(() => Pop(null, PopBackStackFlags.None));
        public void PopBackStack(string name, PopBackStackFlags flags) => Enqueue(() => Pop(name, flags));

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop(null, PopBackStackFlags.None);
        }

        public bool PopBackStackImmediate(string name, PopBackStackFlags flags)
        {
            ExecutePendingTransactions();
            return Pop(name, flags);
        }

        internal void Enqueue(Action action)
        {
            pending.Add(action);
            Host.Post(() => ExecutePendingTransactions());
        }

        bool Pop(string name, PopBackStackFlags flags)
        {
            int index = stack.Count - 1;
            if (name != null)
            {
                index = stack.FindLastIndex(t => t.Name == name);
                if (index < 0) return false;
                if (flags == PopBackStackFlags.Inclusive) while (index > 0 && stack[index - 1].Name == name) index--;
                else index++;
            }
            else if (flags == PopBackStackFlags.Inclusive) index = 0;
            if (index < 0 || index >= stack.Count) return false;
            for (int i = stack.Count - 1; i >= index; i--)
            {
                Undo(stack[i]);
                stack.RemoveAt(i);
            }
            BackStackChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal void Run(FragmentTransaction t)
        {
            foreach (var op in t.Ops)
            {
                if (op.Replace)
                {
                    op.Removed = added.Where(f => f.ContainerId == op.Container && !f.InLayout).ToList();
                    foreach (var old in op.Removed) Remove(old, t.OnStack);
                }
                if (op.Container == 0) { Remove(op.Fragment, t.OnStack); continue; }
                op.Fragment.ContainerId = op.Container;
                op.Fragment.Id = op.Container;
                op.Fragment.Tag = op.Tag ?? op.Fragment.Tag;
                Add(op.Fragment);
            }
            if (t.OnStack)
            {
                stack.Add(t);
                BackStackChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void Undo(FragmentTransaction t)
        {
            foreach (var op in Enumerable.Reverse(t.Ops))
            {
                if (op.Container == 0) { Add(op.Fragment); continue; }
                Remove(op.Fragment, false);
                foreach (var old in op.Removed ?? new List<Fragment>()) Add(old);
            }
        }

        void Add(Fragment f)
        {
            if (!added.Contains(f)) added.Add(f);
            Move(f, State);
        }

        void Remove(Fragment f, bool keep)
        {
            added.Remove(f);
            Move(f, keep ? Fragment.Created : Fragment.Initializing);
        }

        // A <fragment> tag met while inflating: created with its view at once, removed when its parent's view goes.
        internal View AddFromLayout(Fragment f, int id, string tag, ViewGroup container)
        {
            f.InLayout = true;
            f.Id = id;
            f.Tag = tag;
            added.Add(f);
            Move(f, Fragment.Created);
            f.CreateView(container);
            f.State = Fragment.ViewCreated;
            return f.View;
        }

        internal void Dispatch(int state)
        {
            State = state;
            foreach (var f in added.ToList())
            {
                if (f.InLayout && state < Fragment.ViewCreated) { added.Remove(f); Move(f, Fragment.Initializing); }
                else Move(f, state);
            }
        }

        internal void Move(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Fragment.Initializing:
                        f.Activity = activity;
                        f.FragmentManager = this;
                        f.OnCreate(f.SavedState);
                        break;
                    case Fragment.Created:
                        f.CreateView(Container(f));
                        break;
                    case Fragment.ViewCreated: f.OnStart(); break;
                    case Fragment.Started: f.OnResume(); break;
                }
                f.State++;
                f.DispatchChild(f.State);
            }
            while (f.State > target)
            {
                f.DispatchChild(f.State - 1);
                switch (f.State)
                {
                    case Fragment.Resumed: f.OnPause(); break;
                    case Fragment.Started: f.OnStop(); break;
                    case Fragment.ViewCreated:
                        if (target == Fragment.Created) f.SaveViewState();
                        f.OnDestroyView();
                        f.View?.ParentGroup?.RemoveView(f.View);
                        f.View = null;
                        break;
                    case Fragment.Created:
                        f.OnDestroy();
                        f.OnDetach();
                        f.Activity = null;
                        break;
                }
                f.State--;
            }
        }

        // Rotation: each fragment this manager holds, added or kept by the back stack, with the state it saves.
        internal Dictionary<Fragment, Bundle> Save() =>
            added.Where(f => !f.InLayout).Concat(stack.SelectMany(t => t.Ops.SelectMany(o => (o.Removed ?? new List<Fragment>()).Append(o.Fragment))))
                .Distinct().ToDictionary(f => f, f => f.Save());

        // Rotation: the fragments and the back stack of the old activity's manager, each fragment a new instance with its saved state.
        internal void Restore(FragmentManager old, Dictionary<Fragment, Bundle> saved)
        {
            var novos = new Dictionary<Fragment, Fragment>();
            Fragment Novo(Fragment f) => novos.TryGetValue(f, out var n) ? n : novos[f] = f.Recreate(saved[f]);
            added.AddRange(old.added.Where(f => !f.InLayout).Select(Novo));
            stack.AddRange(old.stack.Select(t =>
            {
                var nova = new FragmentTransaction(this) { OnStack = true, Name = t.Name, BreadCrumbTitle = t.BreadCrumbTitle };
                nova.Ops.AddRange(t.Ops.Select(o => new FragmentTransaction.Op
                {
                    Container = o.Container, Fragment = Novo(o.Fragment), Tag = o.Tag, Replace = o.Replace, Removed = o.Removed?.Select(Novo).ToList()
                }));
                return nova;
            }));
        }

        ViewGroup Container(Fragment f)
        {
            var root = parent == null ? activity.Window.DecorView : parent.View;
            if (root?.FindViewById(f.ContainerId) is ViewGroup g) return g;
            throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.ContainerId.ToString("x") + " ("
                + Resources.Instance.NameOf(f.ContainerId) + ") for fragment " + f.GetType().Name);
        }
    }

    public class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
    {
        internal sealed class Op
        {
            internal int Container;
            internal Fragment Fragment;
            internal string Tag;
            internal bool Replace;
            internal List<Fragment> Removed;
        }

        readonly FragmentManager manager;
        internal readonly List<Op> Ops = new List<Op>();
        internal bool OnStack;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public string Name { get; internal set; }
        public string BreadCrumbTitle { get; internal set; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => With(new Op { Container = containerViewId, Fragment = fragment, Tag = tag });
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => With(new Op { Container = containerViewId, Fragment = fragment, Tag = tag, Replace = true });
        public FragmentTransaction Remove(Fragment fragment) => With(new Op { Fragment = fragment });

        public FragmentTransaction AddToBackStack(string name)
        {
            OnStack = true;
            Name = name;
            return this;
        }

        public FragmentTransaction SetBreadCrumbTitle(string text)
        {
            BreadCrumbTitle = text;
            return this;
        }

        /// <summary>
        /// Commit always returns -1 in this stub and accepts being called twice; Android returns
        /// the back stack entry's identifier for a transaction added to the back stack and throws
        /// IllegalStateException on a second commit.
        /// </summary>
        public int Commit()
        {
            manager.Enqueue(() => manager.Run(this));
            return -1;
        }

        FragmentTransaction With(Op op)
        {
            Ops.Add(op);
            return this;
        }
    }
}
