// Stand-in for DevExpress XtraCharts: only the members this product calls; plain GDI+ lines.
// The XY diagram: axes with whole (data) and visual (zoomed) ranges, constant lines, and the
// mapping between diagram values and control pixels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Stub of the XY diagram that keeps its own axis ranges. An automatic whole range is rebuilt
    /// from the drawn series points, with a 5% side margin by default. The visual range falls back
    /// to the whole range. Diagram values map linearly onto the chart's plot rectangle.
    /// </summary>
    public enum DashStyle { Solid, Dash, Dot, DashDot }
    public enum ConstantLineTitleAlignment { Near, Center, Far }

    public class Diagram
    {
        internal ChartControl chart;
    }

    public class Pane
    {
        public DefaultBoolean EnableAxisXScrolling { get; set; } = DefaultBoolean.Default;
    }

    public class XYDiagram : Diagram
    {
        public XYDiagram()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            AxisY.GridLines.Visible = true;
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Pane DefaultPane { get; } = new Pane();
        public DefaultBoolean DependentAxesYRange { get; set; } = DefaultBoolean.Default;
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }

        internal Rectangle Plot => chart?.PlotRectangle ?? Rectangle.Empty;

        /// <summary>Diagram argument of a control pixel; empty outside the plot area.</summary>
        public DiagramCoordinates PointToDiagram(Point p)
        {
            // Only the argument is worked out, and the result has no value part, unlike
            // DevExpress, whose DiagramCoordinates also give the value under the point (such as
            // NumericalValue).
            Rectangle r = Plot;
            if (r.Width <= 0 || r.Height <= 0 || !r.Contains(p)) return new DiagramCoordinates();
            AxisX.GetVisual(out double x0, out double x1);
            return new DiagramCoordinates(x0 + (p.X - r.Left) * (x1 - x0) / r.Width);
        }

        /// <summary>Control pixel of a diagram value, by the current layout and visual ranges.</summary>
        public ControlCoordinates DiagramToPoint(double argument, double value)
        {
            Rectangle r = Plot;
            AxisX.GetVisual(out double x0, out double x1);
            AxisY.GetVisual(out double y0, out double y1);
            return new ControlCoordinates(new Point(Pix(r.Left + (argument - x0) * r.Width / (x1 - x0)),
                Pix(r.Bottom - (value - y0) * r.Height / (y1 - y0))));
        }

        internal static int Pix(double v) => double.IsNaN(v) ? int.MinValue : (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, v)));
    }

    public class SwiftPlotDiagram : XYDiagram, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DiagramCoordinates
    {
        public DiagramCoordinates() { IsEmpty = true; }
        internal DiagramCoordinates(double argument) { NumericalArgument = argument; }
        public bool IsEmpty { get; }
        public double NumericalArgument { get; }
    }

    public class ControlCoordinates
    {
        internal ControlCoordinates(Point p) { Point = p; }
        public Point Point { get; }
    }

    public class GridLines { public bool Visible { get; set; } }

    public class AxisTitle
    {
        public string Text { get; set; } = "";
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class Axis
    {
        internal readonly XYDiagram diagram;
        internal readonly bool isX;

        internal Axis(XYDiagram diagram, bool isX)
        {
            this.diagram = diagram;
            this.isX = isX;
            WholeRange = new AxisRange(this, false);
            VisualRange = new AxisRange(this, true);
        }

        public AxisRange WholeRange { get; }
        public AxisRange VisualRange { get; }
        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public GridLines GridLines { get; } = new GridLines();
        public AxisTitle Title { get; } = new AxisTitle();
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public bool StickToEnd { get; set; }
        public string VisibleInPanesSerializable { get; set; }

        /// <summary>Range of the drawn data on this axis, with zero level and side margins applied.</summary>
        internal void GetData(out double min, out double max)
        {
            min = double.PositiveInfinity; max = double.NegativeInfinity;
            double a0 = double.NegativeInfinity, a1 = double.PositiveInfinity;
            if (!isX && diagram.DependentAxesYRange == DefaultBoolean.True && !diagram.AxisX.VisualRange.Auto)
                diagram.AxisX.GetVisual(out a0, out a1);
            if (diagram.chart != null)
                foreach (Series s in diagram.chart.Series)
                    if (s.Drawn)
                        foreach (SeriesPoint p in s.Points)
                        {
                            if (p.NumericalArgument < a0 || p.NumericalArgument > a1) continue;
                            double v = isX ? p.NumericalArgument : p.Value;
                            if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                            if (v < min) min = v;
                            if (v > max) max = v;
                        }
            if (min > max) { min = 0; max = isX ? 10 : 1; }
            if (WholeRange.AlwaysShowZeroLevel) { min = Math.Min(min, 0); max = Math.Max(max, 0); }
            if (min == max) { min -= 1; max += 1; }
            double m = WholeRange.AutoSideMargins ? (max - min) * 0.05 : WholeRange.SideMarginsValue;
            min -= m; max += m;
        }

        internal void GetWhole(out double min, out double max) => WholeRange.Get(out min, out max);

        internal void GetVisual(out double min, out double max)
        {
            GetWhole(out double w0, out double w1);
            AxisRange v = VisualRange;
            if (v.Auto) { min = w0; max = w1; return; }
            min = v.min; max = v.max;
            if (StickToEnd && v.atEnd) { min = w1 - (max - min); max = w1; }
            if (!(max > min)) { min = w0; max = w1; }
        }

        /// <summary>Sets the visual range from a zoom or scroll, kept inside the whole range.</summary>
        internal void SetVisual(double min, double max)
        {
            GetWhole(out double w0, out double w1);
            double width = Math.Min(max - min, w1 - w0);
            if (min < w0) min = w0;
            if (min + width > w1) min = w1 - width;
            if (width >= w1 - w0) { VisualRange.Auto = true; return; }
            VisualRange.Set(min, min + width);
        }
    }

    public class AxisRange
    {
        readonly Axis axis;
        readonly bool visual;
        bool auto = true;
        internal double min, max;
        internal bool atEnd;

        internal AxisRange(Axis axis, bool visual) { this.axis = axis; this.visual = visual; }

        /// <summary>True: the range follows the data (whole) or the whole range (visual).</summary>
        public bool Auto
        {
            get => auto;
            set
            {
                if (!value && auto) { Get(out double a, out double b); min = a; max = b; }
                auto = value;
                Changed();
            }
        }
        public bool AlwaysShowZeroLevel { get; set; }
        public bool AutoSideMargins { get; set; } = true;
        public double SideMarginsValue { get; set; }
        public object MinValue { get => MinValueInternal; set { Get(out double a, out double b); Set(Convert.ToDouble(value), b); } }
        public object MaxValue { get => MaxValueInternal; set { Get(out double a, out double b); Set(a, Convert.ToDouble(value)); } }
        public double MinValueInternal { get { Get(out double a, out double b); return a; } }
        public double MaxValueInternal { get { Get(out double a, out double b); return b; } }

        internal void Get(out double a, out double b)
        {
            if (visual) axis.GetVisual(out a, out b);
            else if (auto) axis.GetData(out a, out b);
            else { a = min; b = max; }
        }

        internal void Set(double a, double b)
        {
            min = a; max = b; auto = false;
            if (visual) { axis.GetWhole(out double w0, out double w1); atEnd = b >= w1 - (w1 - w0) * 1e-9; }
            Changed();
        }

        void Changed() => axis.diagram.chart?.Changed();
    }

    public class ConstantLineTitle
    {
        public ConstantLineTitleAlignment Alignment { get; set; }
        public Font Font { get; set; }
        public bool ShowBelowLine { get; set; }
        public string Text { get; set; } = "";
        public Color TextColor { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
    }

    public class ConstantLine
    {
        public object AxisValue { get; set; }
        public Color Color { get; set; } = Color.Black;
        public LineStyle LineStyle { get; } = new LineStyle { Thickness = 1 };
        public bool ShowBehind { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
        public bool Visible { get; set; } = true;
    }

    public class ConstantLineCollection : List<ConstantLine> { }
}
