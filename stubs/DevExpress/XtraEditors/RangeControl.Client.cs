// Stand-in for DevExpress WinForms range control (DevExpress.XtraEditors): the part that reads a chart client.
using System;
using System.Drawing;
using DevExpress.XtraCharts;

namespace DevExpress.XtraEditors
{
    public partial class RangeControl
    {
        /// <summary>Widens the span to the arguments of the chart's visible series.</summary>
        partial void GetClientRange(ref double min, ref double max)
        {
            if (!(client is ChartControl chart)) return;
            foreach (Series s in chart.Series)
                if (s.Visible)
                    foreach (SeriesPoint p in s.Points) { min = Math.Min(min, p.NumericalArgument); max = Math.Max(max, p.NumericalArgument); }
        }

        /// <summary>Draws each visible series of the chart as a thin line across the strip.</summary>
        partial void PaintClient(Graphics g, Rectangle area, double min, double max)
        {
            if (!(client is ChartControl chart)) return;
            foreach (Series s in chart.Series)
            {
                if (!s.Visible || s.Points.Count < 2) continue;
                double lo = double.MaxValue, hi = double.MinValue;
                foreach (SeriesPoint p in s.Points) if (p.Values != null && p.Values.Length > 0) { lo = Math.Min(lo, p.Values[0]); hi = Math.Max(hi, p.Values[0]); }
                if (hi <= lo) hi = lo + 1;
                var pts = new PointF[s.Points.Count];
                for (int i = 0; i < pts.Length; i++)
                {
                    SeriesPoint p = s.Points[i];
                    double v = p.Values != null && p.Values.Length > 0 ? p.Values[0] : lo;
                    pts[i] = new PointF(ToX(p.NumericalArgument, min, max), (float)(area.Bottom - 2 - (v - lo) / (hi - lo) * (area.Height - 4)));
                }
                g.DrawLines(SystemPens.ControlDarkDark, pts);
            }
        }
    }
}
