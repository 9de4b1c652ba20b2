// Stands in for the Android Support v7 RecyclerView (one holder per item, bound through its adapter) and the Design bottom navigation.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        Adapter adapter;
        LayoutManager layout;
        bool dirty;
        readonly List<ViewHolder> holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }

        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null) this.adapter.Owner = null;
            this.adapter = adapter;
            holders.Clear();
            if (adapter != null) adapter.Owner = this;
            RequestLayout();
        }

        public Adapter GetAdapter() => adapter;

        public void SetLayoutManager(LayoutManager layout)
        {
            this.layout = layout;
            RequestLayout();
        }

        /// <summary>
        /// Ignores the decoration, so no dividers appear; Android's RecyclerView keeps it and draws
        /// it.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) { }

        // As on Android, the rows are (re)bound at the next layout pass on the UI thread, reusing the holders there are.
        internal void RequestLayout()
        {
            if (dirty) return;
            dirty = true;
            Host.Post(Layout);
        }

        void Layout()
        {
            dirty = false;
            RemoveAllViews();
            if (adapter == null || layout == null) return;
            int count = adapter.ItemCount;
            // Creates and binds a holder for every item, while Android's RecyclerView binds only
            // the rows that fit in its viewport.
            for (int i = 0; i < count; i++)
            {
                int type = adapter.GetItemViewType(i);
                if (i >= holders.Count || holders[i].ViewType != type)
                {
                    var created = adapter.OnCreateViewHolder(this, type);
                    created.ViewType = type;
                    if (i < holders.Count) holders[i] = created; else holders.Add(created);
                }
                holders[i].ItemView.ParentGroup?.RemoveView(holders[i].ItemView);
                holders[i].AdapterPosition = i;
                adapter.OnBindViewHolder(holders[i], i);
                AddView(holders[i].ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner;
            public abstract int ItemCount { get; }
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public virtual int GetItemViewType(int position) => 0;
            public void NotifyDataSetChanged() => Owner?.RequestLayout();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int ViewType;

            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            public View ItemView { get; }

            // The item's position in the adapter, as of its last bind.
            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object { }

        public abstract class ItemDecoration : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) { }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0, Vertical = 1;
        public DividerItemDecoration(Context context, int orientation) { }
    }
}

namespace Android.Support.Design.Widget
{
    public class BottomNavigationView : FrameLayout
    {
        public BottomNavigationView(Context context) : base(context) { }
    }
}

namespace Android.Support.Design.Internal
{
    public class BottomNavigationMenuView : ViewGroup
    {
        bool mShiftingMode = true;
        public BottomNavigationMenuView(Context context) : base(context) { }
        public void UpdateMenuView() { }
    }

    public class BottomNavigationItemView : FrameLayout
    {
        public BottomNavigationItemView(Context context) : base(context) { }
        /// <summary>
        /// Always null here; in the Design library it is the menu item the view was initialized
        /// with.
        /// </summary>
        public IMenuItem ItemData { get; }
        /// <summary>
        /// This and SetChecked do nothing here; in the Design library they change label shifting
        /// and the checked state.
        /// </summary>
        public void SetShiftingMode(bool enabled) { }
        public void SetChecked(bool isChecked) { }
    }
}
