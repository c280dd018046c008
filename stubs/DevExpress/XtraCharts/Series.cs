// Stand-in for DevExpress XtraCharts: only the members this product calls; plain GDI+ lines.
// Series, their points and views. A change of a shown value asks the owning chart to repaint.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Series and point collections report each insertion, replacement, removal or clear to the
    /// owning chart. Point changes are held back between BeginUpdate and EndUpdate and reported
    /// once when the outermost EndUpdate runs.
    /// </summary>
    public enum ViewType { Line, SwiftPlot }
    public enum ScaleType { Auto, Numerical, Qualitative, DateTime }

    public class LineStyle
    {
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Thickness { get; set; } = 2;
    }

    public abstract class SeriesViewBase
    {
        internal readonly LineStyle line = new LineStyle();
        public Color Color { get; set; } = Color.Empty;
    }

    public class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle => line;
    }

    public class SwiftPlotSeriesView : SeriesViewBase, ISupportInitialize
    {
        public SwiftPlotSeriesView() { line.Thickness = 1; }
        public LineStyle LineStyle => line;
        public bool Antialiasing { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesBase
    {
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Numerical;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public string LegendName { get; set; }
        public string CrosshairLabelPattern { get; set; }
        public SeriesViewBase View { get; set; } = new LineSeriesView();
    }

    public class SeriesPoint
    {
        public SeriesPoint(double argument, double[] values) { NumericalArgument = argument; Values = values; }
        public double NumericalArgument { get; set; }
        public double[] Values { get; set; }
        internal double Value => Values != null && Values.Length > 0 ? Values[0] : double.NaN;
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        internal Series owner;
        int updates;
        public void AddPoint(double argument, double value) => Add(new SeriesPoint(argument, new[] { value }));
        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0 && --updates == 0) Changed(); }
        void Changed() { if (updates == 0) owner?.Changed(); }
        protected override void InsertItem(int index, SeriesPoint item) { base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, SeriesPoint item) { base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        internal ChartControl chart;
        bool visible = true, checkedIn = true, showIn = true;
        string legendText;

        public Series() { Points = new SeriesPointCollection { owner = this }; }
        public Series(string name, ViewType viewType) : this()
        {
            Name = name;
            View = viewType == ViewType.SwiftPlot ? new SwiftPlotSeriesView() : (SeriesViewBase)new LineSeriesView();
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public SeriesPointCollection Points { get; }
        public bool CheckableInLegend { get; set; } = true;
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool CheckedInLegend { get => checkedIn; set { checkedIn = value; Changed(); } }
        public bool ShowInLegend { get => showIn; set { showIn = value; Changed(); } }
        public string LegendText { get => legendText ?? Name ?? ""; set { legendText = value; Changed(); } }

        /// <summary>Drawn on the diagram: visible and not unchecked in the legend.</summary>
        internal bool Drawn => visible && checkedIn;
        internal void Changed() => chart?.Changed();
        public void BeginInit() { }
        public void EndInit() { }
        public override string ToString() => Name ?? LegendText;
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly ChartControl chart;
        internal SeriesCollection(ChartControl chart) { this.chart = chart; }
        public Series this[string name] { get { foreach (Series s in this) if (s.Name == name) return s; return null; } }
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); item.chart = chart; chart.SeriesAdded(); }
        protected override void SetItem(int index, Series item) { base.SetItem(index, item); item.chart = chart; chart.SeriesAdded(); }
        protected override void RemoveItem(int index) { this[index].chart = null; base.RemoveItem(index); chart.Changed(); }
        protected override void ClearItems() { foreach (Series s in this) s.chart = null; base.ClearItems(); chart.Changed(); }
    }
}
