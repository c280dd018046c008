// Stand-in for DevExpress WinForms range control (DevExpress.XtraEditors): only the members this product calls, on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class RangeControlRange
    {
        object min = 0d, max = 0d;
        public object Minimum { get => min; set { min = value; Owner?.Invalidate(); } }
        public object Maximum { get => max; set { max = value; Owner?.Invalidate(); } }
        public RangeControl Owner { get; set; }
    }

    public class RangeControlRangeEventArgs : EventArgs
    {
        public RangeControlRange Range { get; set; }
    }
    public delegate void RangeChangedEventHandler(object sender, RangeControlRangeEventArgs range);

    /// <summary>A strip spanning the client's argument range (at least the selected range) with a window
    /// the mouse drags by its edges or its middle; each move sets SelectedRange and raises RangeChanged.</summary>
    public partial class RangeControl : Control, ISupportInitialize
    {
        RangeControlRange selected;
        object client;
        int drag; // 0 none, 1 left edge, 2 right edge, 3 whole window
        double dragStart, dragMin, dragMax;

        public RangeControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SelectedRange = new RangeControlRange();
        }

        /// <summary>
        /// AllowAnimation is stored but never read: the strip moves straight to each new range,
        /// whereas in DevExpress it turns on animated range changes.
        /// </summary>
        public bool AllowAnimation { get; set; }
        public event RangeChangedEventHandler RangeChanged;

        public RangeControlRange SelectedRange
        {
            get => selected;
            set { selected = value ?? new RangeControlRange(); selected.Owner = this; Invalidate(); }
        }

        /// <summary>The control whose data the strip spans; it is repainted with it.</summary>
        public object Client
        {
            get => client;
            set
            {
                if (client is Control old) old.Paint -= ClientPainted;
                client = value;
                if (client is Control c) c.Paint += ClientPainted;
                Invalidate();
            }
        }

        void ClientPainted(object sender, PaintEventArgs e) => Invalidate();

        partial void GetClientRange(ref double min, ref double max);
        partial void PaintClient(Graphics g, Rectangle area, double min, double max);

        /// <summary>
        /// Range ends must convert to double, so a DateTime end throws InvalidCastException here,
        /// though DevExpress ranges may hold dates.
        /// </summary>
        double SelMin => Convert.ToDouble(selected.Minimum);
        double SelMax => Convert.ToDouble(selected.Maximum);

        void Span(out double min, out double max)
        {
            min = Math.Min(SelMin, SelMax);
            max = Math.Max(SelMin, SelMax);
            GetClientRange(ref min, ref max);
            if (max <= min) max = min + 1;
        }

        Rectangle Area => new Rectangle(4, 2, Math.Max(1, Width - 8), Math.Max(1, Height - 4));
        int ToX(double v, double min, double max) => Area.Left + (int)Math.Round((v - min) / (max - min) * Area.Width);
        double ToValue(int x, double min, double max) => min + (x - Area.Left) * (max - min) / Area.Width;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Span(out double min, out double max);
            Graphics g = e.Graphics;
            g.FillRectangle(SystemBrushes.Window, Area);
            PaintClient(g, Area, min, max);
            int x1 = ToX(SelMin, min, max), x2 = ToX(SelMax, min, max);
            using (var shade = new SolidBrush(Color.FromArgb(90, SystemColors.ControlDark)))
            {
                g.FillRectangle(shade, Area.Left, Area.Top, x1 - Area.Left, Area.Height);
                g.FillRectangle(shade, x2, Area.Top, Area.Right - x2, Area.Height);
            }
            using (var pen = new Pen(SystemColors.Highlight, 2))
            {
                g.DrawLine(pen, x1, Area.Top, x1, Area.Bottom);
                g.DrawLine(pen, x2, Area.Top, x2, Area.Bottom);
            }
            g.DrawRectangle(SystemPens.ControlDark, Area);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Span(out double min, out double max);
            int x1 = ToX(SelMin, min, max), x2 = ToX(SelMax, min, max);
            drag = Math.Abs(e.X - x1) <= 5 ? 1 : Math.Abs(e.X - x2) <= 5 ? 2 : e.X > x1 && e.X < x2 ? 3 : 0;
            dragStart = ToValue(e.X, min, max);
            dragMin = SelMin;
            dragMax = SelMax;
            Capture = drag != 0;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (drag == 0) return;
            Span(out double min, out double max);
            double d = ToValue(e.X, min, max) - dragStart, lo = dragMin, hi = dragMax;
            if (drag == 1) lo = Math.Min(Math.Max(min, lo + d), hi);
            else if (drag == 2) hi = Math.Max(Math.Min(max, hi + d), lo);
            else { d = Math.Max(min - lo, Math.Min(max - hi, d)); lo += d; hi += d; }
            if (lo == SelMin && hi == SelMax) return;
            selected.Minimum = lo;
            selected.Maximum = hi;
            RangeChanged?.Invoke(this, new RangeControlRangeEventArgs { Range = selected });
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            drag = 0;
            Capture = false;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
