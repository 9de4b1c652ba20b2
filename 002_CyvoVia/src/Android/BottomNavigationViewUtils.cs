/*
 * Switches the shifting animation of a bottom navigation view on or off. It writes the menu view's
 * private shifting flag through Java reflection, sets each item's own shifting mode, and then
 * refreshes the menu.
 */
using Android.Support.Design.Internal;
using Android.Support.Design.Widget;
using Android.Views;
using System;
using Java.Lang.Reflect;

namespace CyvoVia
{
    public static class BottomNavigationViewUtils
    {
        public static void SetShiftMode(this BottomNavigationView bottomNavigationView, bool enableShiftMode, bool enableItemShiftMode)
        {
            // Any exception, such as the field not existing, is swallowed, so the view keeps
            // whatever changes were made before the failure.
            try
            {
                // The menu view is taken as the first child; if that child is anything else, the
                // method changes nothing.
                var menuView = bottomNavigationView.GetChildAt(0) as BottomNavigationMenuView;
                if (menuView == null)
                {
                    return;
                }

                // The field is private, so it is made accessible only for this one write and the
                // Java handle is disposed afterwards.
                Java.Lang.Reflect.Field mShiftingMode = menuView.Class.GetDeclaredField("mShiftingMode");
                mShiftingMode.Accessible = true;
                mShiftingMode.SetBoolean(menuView, enableShiftMode);
                mShiftingMode.Accessible = false;
                mShiftingMode.Dispose();

                for (int i = 0; i < menuView.ChildCount; i++)
                {
                    var item = menuView.GetChildAt(i) as BottomNavigationItemView;
                    if (item != null)
                    {
                        item.SetShiftingMode(enableItemShiftMode);
                        // The checked state is set again from the item's menu data after its mode
                        // changes.
                        item.SetChecked(item.ItemData.IsChecked);
                    }
                }

                // Called once after every item is updated, so the menu is refreshed with the new
                // modes.
                menuView.UpdateMenuView();
            }
            catch (Exception)
            {
            }
        }
    }
}
