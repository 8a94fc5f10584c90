// Stand-in for Microcharts.Chart, DonutChart, LabelMode and GraphPosition of the Microcharts package
// (not served here): the chart's entries and settings. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public enum LabelMode
    {
        None,
        LeftAndRight,
        RightOnly
    }

    public enum GraphPosition
    {
        AutoFill,
        Center
    }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; } = Enumerable.Empty<ChartEntry>();
        public float Margin { get; set; } = 20;
        public float LabelTextSize { get; set; } = 16;
        public SKColor BackgroundColor { get; set; } = SKColors.White;
    }

    public class DonutChart : Chart
    {
        public float HoleRadius { get; set; } = 0.5f;
        public LabelMode LabelMode { get; set; } = LabelMode.LeftAndRight;
        public GraphPosition GraphPosition { get; set; } = GraphPosition.AutoFill;
    }
}
