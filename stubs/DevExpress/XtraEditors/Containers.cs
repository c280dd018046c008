// Stand-in for DevExpress WinForms containers (DevExpress.XtraEditors): only the members this product calls, on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel whose BorderStyle is the editors' kind: NoBorder draws none, the others a single line.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles border;
        public new BorderStyles BorderStyle
        {
            get => border;
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public PanelControl() { BorderStyle = BorderStyles.Default; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption row (ShowCaption) and a frame unless NoBorder.</summary>
    public class GroupControl : Panel, ISupportInitialize
    {
        bool showCaption = true;
        public GroupControl() { SetStyle(ControlStyles.ResizeRedraw, true); ShowCaption = true; }
        /// <summary>
        /// BorderStyle is read only for NoBorder; every other value gives the same single
        /// ControlDark frame, with no skin drawing as in DevExpress.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public bool ShowCaption { get => showCaption; set { showCaption = value; Padding = new Padding(2, value ? Font.Height + 6 : 2, 2, 2); Invalidate(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (showCaption) TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 3), ForeColor);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A thin line across (or down) the middle of the control.</summary>
    public class SeparatorControl : Control, ISupportInitialize
    {
        public SeparatorControl() { SetStyle(ControlStyles.ResizeRedraw, true); TabStop = false; }
        /// <summary>
        /// LineAlignment and AutoSizeMode are only stored, and LookAndFeel is never read: OnPaint
        /// always centres the line in the system ControlDark colour, whereas DevExpress places it
        /// by LineAlignment and colours it from the skin.
        /// </summary>
        public Alignment LineAlignment { get; set; }
        public Orientation LineOrientation { get; set; }
        public bool AutoSizeMode { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(SystemPens.ControlDark, r.Left + Padding.Left, r.Height / 2, r.Right - Padding.Right, r.Height / 2);
            else e.Graphics.DrawLine(SystemPens.ControlDark, r.Width / 2, r.Top + Padding.Top, r.Width / 2, r.Bottom - Padding.Bottom);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A split container whose SplitterPosition is kept until the control is wide enough to take it.</summary>
    public class SplitContainerControl : SplitContainer
    {
        int position = -1;
        public SplitContainerControl() { SplitterMoved += (s, e) => position = SplitterDistance; }
        public SplitCollapsePanel CollapsePanel { get; set; }
        public int SplitterPosition { get => SplitterDistance; set { position = value; Apply(); } }
        void Apply()
        {
            int room = (Orientation == Orientation.Vertical ? Width : Height) - Panel2MinSize - SplitterWidth;
            if (position >= Panel1MinSize && position <= room && position != SplitterDistance) SplitterDistance = position;
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (position >= 0) Apply(); }
    }
}
