// Stand-in for DevExpress WinForms alert windows (DevExpress.XtraBars.Alerter): only the members this product calls, as a plain form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>Shows a small window with the alert's image, caption and text in a corner of the screen
    /// for AutoFormDelay ms.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }
        public int AutoFormDelay { get; set; } = 5000;
        public bool AutoHeight { get; set; }
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        /// <summary>
        /// ShowPinButton, ShowToolTips and AutoHeight are only stored, so the window has a fixed
        /// size and no pin button. Alerts shown together overlap in the same corner, whereas
        /// DevExpress stacks them.
        /// </summary>
        public bool ShowPinButton { get; set; }
        public bool ShowToolTips { get; set; }

        public void Show(Form owner, AlertInfo info)
        {
            var f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, Text = info.Caption, ClientSize = new Size(260, 70) };
            if (info.Image != null) f.Controls.Add(new PictureBox { Image = info.Image, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(6, 6, 32, 32) });
            f.Controls.Add(new Label { Text = info.Text, Bounds = new Rectangle(44, 6, 210, 58) });
            Rectangle wa = Screen.FromControl(owner ?? (Control)f).WorkingArea;
            bool left = FormLocation == AlertFormLocation.BottomLeft || FormLocation == AlertFormLocation.TopLeft;
            bool top = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.TopRight;
            f.Location = new Point(left ? wa.Left + 8 : wa.Right - f.Width - 8, top ? wa.Top + 8 : wa.Bottom - f.Height - 8);
            var t = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            t.Tick += (s, e) => { t.Dispose(); f.Close(); };
            f.FormClosed += (s, e) => { t.Dispose(); f.Dispose(); };
            f.Show(owner);
            t.Start();
        }
    }
}
