// Stands in for Google Play services maps (Android.Gms.Maps): a map that keeps its markers, camera and open info window, no tiles.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : FrameLayout
    {
        internal readonly GoogleMap Map = new GoogleMap();
        public MapView(Context context) : base(context) { }
        public void GetMapAsync(IOnMapReadyCallback callback) => Host.Post(() => callback.OnMapReady(Map));
    }

    public class MapFragment : Fragment
    {
        MapView map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => map = new MapView(Activity);

        /// <summary>
        /// The map is created only in OnCreateView, so an earlier call fails on a null view here,
        /// while the real fragment accepts the callback at any time and calls it once the map is
        /// ready.
        /// </summary>
        public void GetMapAsync(IOnMapReadyCallback callback) => map.GetMapAsync(callback);
    }

    public sealed class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool TiltGesturesEnabled { get; set; } = true;
        public bool MapToolbarEnabled { get; set; } = true;
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> Markers = new List<Marker>();
        internal Marker InfoMarker;
        internal View InfoWindow;
        IInfoWindowAdapter adapter;

        internal GoogleMap() { }

        public interface IInfoWindowAdapter
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.Apply(CameraPosition);
        /// <summary>
        /// Moves at once; no animation takes place.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => this.adapter = adapter;

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker(this, options);
            Markers.Add(m);
            return m;
        }

        public void Clear()
        {
            Markers.Clear();
            InfoMarker = null;
            InfoWindow = null;
        }

        // A tap on the marker: the camera centres on it and its info window opens (the adapter's view, else title and snippet).
        internal void ShowInfoWindow(Marker marker)
        {
            CameraPosition = new CameraPosition(marker.Position, CameraPosition.Zoom);
            var view = adapter?.GetInfoWindow(marker) ?? adapter?.GetInfoContents(marker);
            if (view == null)
            {
                var text = new TextView(Application.Context) { Text = marker.Title + (marker.Snippet == null ? "" : "\n" + marker.Snippet) };
                view = text;
            }
            InfoMarker = marker;
            InfoWindow = view;
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal readonly Func<CameraPosition, CameraPosition> Apply;
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(c => new CameraPosition(latLng, c.Zoom));
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(c => new CameraPosition(latLng, zoom));

        // The zoom that fits the bounds' span on a phone-sized map
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(c =>
        {
            double span = Math.Max(bounds.Northeast.Longitude - bounds.Southwest.Longitude, bounds.Northeast.Latitude - bounds.Southwest.Latitude);
            // The padding is ignored here, while the real factory keeps that many pixels free at
            // the edges. The zoom is log2(360 / larger span in degrees), clamped to 0 through 21
            // and rounded to one decimal: a 0.5° span gives log2(720) ≈ 9.49, so zoom 9.5.
            float zoom = (float)Math.Round(Math.Min(21, Math.Max(0, Math.Log(360 / Math.Max(span, 1e-6), 2))), 1);
            return new CameraPosition(bounds.Center, zoom);
        });
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point) { points.Add(point); return this; }

            public LatLngBounds Build()
            {
                if (points.Count == 0) throw new Java.Lang.IllegalStateException("no included points");
                // Uses plain minimum and maximum longitudes, whereas the real builder may pick
                // bounds that cross the 180° meridian when that span is smaller.
                return new LatLngBounds(new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                                        new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal readonly string Name;
        internal BitmapDescriptor(string name) { Name = name; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromBitmap(Bitmap image) =>
            new BitmapDescriptor(image.Name + (image.Tint.HasValue ? " " + image.Tint.Value : ""));

        public static BitmapDescriptor FromResource(int resourceId) =>
            new BitmapDescriptor(Android.Content.Res.Resources.Instance.NameOf(resourceId)?.Substring(9));

        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor("padrão");
        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor("padrão " + hue);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal string Title, Snippet;
        internal BitmapDescriptor Icon;

        public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions o)
        {
            this.map = map;
            Position = o.Position;
            Title = o.Title;
            Snippet = o.Snippet;
            Icon = o.Icon;
        }

        public string Title { get; set; }
        public string Snippet { get; set; }
        public LatLng Position { get; set; }
        public Java.Lang.Object Tag { get; set; }
        internal BitmapDescriptor Icon;

        public void SetIcon(BitmapDescriptor icon) => Icon = icon;
        public void ShowInfoWindow() => map.ShowInfoWindow(this);

        public void Remove()
        {
            map.Markers.Remove(this);
            if (map.InfoMarker == this) { map.InfoMarker = null; map.InfoWindow = null; }
        }
    }
}
