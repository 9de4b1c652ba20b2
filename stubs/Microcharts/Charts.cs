// Stands in for Microcharts 0.7 (charts are drawn by a renderer not rebuilt here): the charts, their entries and the Android ChartView.
using System.Collections.Generic;
using Android.Content;
using SkiaSharp;

namespace Microcharts
{
    public abstract class Chart
    {
        public IEnumerable<Entry> Entries { get; set; } = new Entry[0];
        public float Margin { get; set; } = 20;
        public float LabelTextSize { get; set; } = 16;
    }

    public class DonutChart : Chart
    {
        public float HoleRadius { get; set; } = 0.5f;
    }

    public enum LineMode { None, Spline, Straight }

    public class LineChart : Chart
    {
        public LineMode LineMode { get; set; } = LineMode.Spline;
    }

    public class Entry
    {
        public Entry(float value) { Value = value; }
        public float Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public SKColor Color { get; set; } = SKColors.Black;
    }
}

namespace Microcharts.Droid
{
    public class ChartView : Android.Views.View
    {
        public ChartView(Context context) : base(context) { }
        /// <summary>
        /// Setting Chart only stores it in this stub, unlike Microcharts, whose ChartView redraws
        /// itself and paints the chart.
        /// </summary>
        public Chart Chart { get; set; }
    }
}
