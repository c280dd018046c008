// Stand-in for DevExpress XtraCharts: only the members this product calls; plain GDI+ lines.
// Legend, look options, palettes, enums and the chart's event types.
using System;
using System.Collections.Generic;
using System.Drawing;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Option holders, enums and event types with no behaviour of their own.
    /// </summary>
    public enum LegendAlignmentHorizontal { Left, LeftOutside, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { Top, TopOutside, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public enum LegendMarkerMode { Marker, CheckBox, CheckBoxAndMarker, None }
    public enum SeriesSelectionMode { Series, Point, Argument }
    public enum PaletteScaleMode { Repeat, Extrapolate }

    /// <summary>Only its look is stored; ChartControl lays the items out and handles their check boxes.</summary>
    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;
        public LegendDirection Direction { get; set; }
        public LegendMarkerMode MarkerMode { get; set; }
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class BorderOptions { public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default; }

    public class CrosshairOptions
    {
        public Color ArgumentLineColor { get; set; }
        public Color ValueLineColor { get; set; }
        public string GroupHeaderPattern { get; set; }
    }

    public class PaletteEntry
    {
        /// <summary>
        /// Both colors are dropped here; a DevExpress PaletteEntry keeps them as Color and Color2.
        /// </summary>
        public PaletteEntry(Color color, Color color2) { }
    }

    public class Palette
    {
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries) { }
    }

    public class PaletteRepository : Dictionary<string, Palette> { }

    public class LegendItemCheckedEventArgs : EventArgs
    {
        public LegendItemCheckedEventArgs(object element, bool newCheckState) { CheckedElement = element; NewCheckState = newCheckState; }
        public object CheckedElement { get; }
        public bool NewCheckState { get; }
    }
    public delegate void LegendItemCheckedEventHandler(object sender, LegendItemCheckedEventArgs e);

    /// <summary>
    /// Empty here; DevExpress scroll and zoom arguments carry the old and new axis ranges.
    /// </summary>
    public class ChartScrollEventArgs : EventArgs { }
    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);

    public class ChartZoomEventArgs : EventArgs { }
    public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);
}
