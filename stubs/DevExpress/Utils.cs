// Stand-in for DevExpress WinForms utilities (DevExpress.Utils): only the members this product calls, on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Image, FontSizeDelta, FontStyleDelta, GradientMode, TextOptions and the Options flags are
    /// only stored and change nothing on the owner, whereas DevExpress applies them when it draws
    /// the control.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum BeakPanelBeakLocation { Default, Top, Bottom, Left, Right }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Looks of a control: stored, and copied onto the owner control where it has a plain counterpart.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Font font; Color foreColor, backColor;
        public AppearanceObject() { }
        public AppearanceObject(Control owner) { this.owner = owner; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get => font ?? owner?.Font; set { font = value; if (owner != null && value != null) owner.Font = value; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; if (owner != null) owner.ForeColor = value; } }
        public Color BackColor { get => backColor; set { backColor = value; if (owner != null) owner.BackColor = value; } }
        public Image Image { get; set; }
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public LinearGradientMode GradientMode { get; set; }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnimation { None, Fade, Slide }
}

namespace DevExpress.Utils
{
    /// <summary>
    /// AnimationType and the beak options are only stored, so the window opens without animation
    /// and has no beak, whereas DevExpress draws a beak pointing at OwnerControl.
    /// </summary>
    public class FlyoutPanelOptions { public Win.PopupToolWindowAnimation AnimationType { get; set; } }

    public class FlyoutPanelBeakOptions
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BeakPanelBeakLocation BeakLocation { get; set; }
    }

    /// <summary>A hidden panel that ShowBeakForm shows in a small borderless window below its OwnerControl;
    /// the window closes when it loses focus, is clicked, or its owner form closes, and the panel goes back to its place.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        Form popup;
        Control home;
        public FlyoutPanel() { Visible = false; Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakOptions();
        public Control OwnerControl { get; set; }

        public void ShowBeakForm()
        {
            if (popup != null) return;
            home = Parent;
            popup = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, ClientSize = Size };
            Control anchor = OwnerControl ?? home;
            if (anchor != null)
            {
                popup.Owner = anchor.FindForm();
                popup.Location = anchor.PointToScreen(new Point((anchor.Width - Width) / 2, anchor.Height));
            }
            Parent = popup;
            Location = Point.Empty;
            Visible = true;
            popup.Deactivate += (s, e) => HideBeakForm();
            HideOnClick(this);
            popup.Show();
        }

        /// <summary>A click anywhere on the shown hint closes it.</summary>
        void HideOnClick(Control c)
        {
            c.MouseClick -= Clicked;
            c.MouseClick += Clicked;
            foreach (Control child in c.Controls) HideOnClick(child);
        }

        void Clicked(object sender, MouseEventArgs e) => HideBeakForm();

        public void HideBeakForm()
        {
            if (popup == null) return;
            Form f = popup;
            popup = null;
            Visible = false;
            Parent = home;
            f.Close();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public FlyoutPanel FlyoutPanel { get; set; }
        public FlyoutPanelControl() { Dock = DockStyle.Fill; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Resource stream form of an image list; the stand-in keeps no data in it.</summary>
    [Serializable]
    public class ImageCollectionStreamer { }

    public class ImageCollection : Component, ISupportInitialize
    {
        readonly ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageList.ImageCollection Images => list.Images;

        /// <summary>Inserts the image at index under the given name; a missing image takes a blank place.</summary>
        public void InsertGalleryImage(string name, string galleryId, Image image, int index)
        {
            // galleryId and index are ignored and the image is added at the end of the list,
            // whereas DevExpress inserts it at the given index.
            Images.Add(name, image ?? new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class WorkspaceManager : Component
    {
        public Control TargetControl { get; set; }
    }
}

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();
        /// <summary>The maker's image gallery is not available: no image.</summary>
        public System.Drawing.Image GetImage(string path) => null;
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a splash form of the given type while its parent form loads, and closes it
    /// ClosingDelay ms after the parent is shown.</summary>
    public class SplashScreenManager : Component
    {
        public int ClosingDelay { get; set; }

        /// <summary>
        /// useFadeIn, useFadeOut and throwExceptionIfAlreadyOpened are ignored. The splash opens
        /// and closes at once on the parent's UI thread, whereas DevExpress fades it and runs it on
        /// a thread of its own.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (parentForm == null || splashFormType == null || !typeof(Form).IsAssignableFrom(splashFormType)) return;
            Form splash = (Form)Activator.CreateInstance(splashFormType);
            splash.StartPosition = FormStartPosition.CenterScreen;
            splash.ShowInTaskbar = false;
            splash.Show();
            splash.Update();
            parentForm.Shown += (s, e) =>
            {
                var t = new Timer { Interval = Math.Max(1, ClosingDelay) };
                t.Tick += (s2, e2) => { t.Dispose(); splash.Close(); };
                t.Start();
            };
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    using DevExpress.Utils;

    /// <summary>A panel showing a caption and a description while something runs.</summary>
    public class ProgressPanel : Control
    {
        string caption = "", description = "";
        public ProgressPanel() { Appearance = new AppearanceObject(this); SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// AutoWidth, BarAnimationElementThickness and ContentAlignment are only stored, so the
        /// panel draws plain text with no animated wait indicator, which DevExpress shows.
        /// </summary>
        public bool AutoWidth { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Invalidate(); } }
        public string Description { get => description; set { description = value ?? ""; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, caption, bold, new Point(4, 4), ForeColor);
                TextRenderer.DrawText(e.Graphics, description, Font, new Rectangle(4, 8 + bold.Height, Width - 8, Height - 12 - bold.Height), ForeColor, TextFormatFlags.WordBreak);
            }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>The small tag language of captions: shown as plain text.</summary>
    static class Html
    {
        static readonly System.Text.RegularExpressions.Regex Tag = new System.Text.RegularExpressions.Regex("<[^>]*>");
        internal static string Strip(string s) => s == null ? "" : Tag.Replace(s.Replace("<br>", "\n"), "");
        internal static string Link(string s)
        {
            var m = s == null ? null : System.Text.RegularExpressions.Regex.Match(s, "<href=([^>]*)>");
            return m != null && m.Success ? m.Groups[1].Value.Trim('"', '\'') : null;
        }
    }
}
