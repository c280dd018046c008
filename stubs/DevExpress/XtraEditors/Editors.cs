// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors): only the members this product calls, on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum Alignment { Default, Near, Center, Far }
    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    /// <summary>A form; its Appearance is kept apart from the controls on it. As on Windows, also where the X server
    /// has no window manager: showing the form counts as activating it, hiding an active form raises Deactivate,
    /// and a form with no text and no control box has no title bar.</summary>
    public class XtraForm : Form
    {
        bool active;
        protected override void OnLoad(EventArgs e)
        {
            if (!ControlBox && string.IsNullOrEmpty(Text)) FormBorderStyle = FormBorderStyle.None;
            base.OnLoad(e);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormBorderEffect FormBorderEffect { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected override void OnActivated(EventArgs e) { active = true; base.OnActivated(e); }
        protected override void OnDeactivate(EventArgs e) { active = false; base.OnDeactivate(e); }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) active = true;
            else if (active) OnDeactivate(EventArgs.Empty);
        }
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Image of a button: kept in step with the button's own Image and placed by Location.</summary>
    public class ButtonImageOptions
    {
        readonly ButtonBase owner;
        ImageLocation location;
        internal ButtonImageOptions(ButtonBase owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set => owner.Image = value; }
        /// <summary>
        /// ImageToTextAlignment and SvgImageSize are only stored; nothing here reads them, while
        /// DevExpress uses them to place and size the image.
        /// </summary>
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location
        {
            get => location;
            set
            {
                location = value;
                // Only TopLeft and TopCenter put the image above the text; every other value,
                // MiddleRight and the bottom ones included, puts it before the text, whereas
                // DevExpress places the image at the named spot.
                owner.TextImageRelation = value == ImageLocation.TopCenter || value == ImageLocation.TopLeft ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }
    }

    public class SimpleButton : Button
    {
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public SimpleButton() { Appearance = new AppearanceObject(this); ImageOptions = new ButtonImageOptions(this); }
        public AppearanceObject Appearance { get; }
        public ButtonImageOptions ImageOptions { get; }
        public string ToolTip { get => toolTip; set { toolTip = value; tip.SetToolTip(this, value); } }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton() { Appearance = System.Windows.Forms.Appearance.Button; ImageOptions = new ButtonImageOptions(this); TextAlign = ContentAlignment.MiddleCenter; }
        public ButtonImageOptions ImageOptions { get; }
    }

    /// <summary>A label; with AllowHtmlString its tags are not shown and a click on a text holding
    /// &lt;href=link&gt; raises HyperlinkClick.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); AutoSize = true; }
        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public bool AllowHtmlString { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            string link = AllowHtmlString ? Html.Link(Text) : null;
            if (link != null) HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link, Text = Html.Strip(Text) });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!AllowHtmlString) { base.OnPaint(e); return; }
            // With AllowHtmlString the tags are only stripped and the text drawn in one plain
            // style; DevExpress renders tags such as bold, italic and color.
            TextRenderer.DrawText(e.Graphics, Html.Strip(Text), Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }

    public class MaskProperties
    {
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        /// <summary>
        /// Stored only: no editor in this stub applies a mask, so typing is not restricted by
        /// MaskType as it is in DevExpress.
        /// </summary>
        public Mask.MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    /// <summary>Settings of an editor; where WinForms has the same setting on the control, they are the control's.</summary>
    public class TextEditProperties : ISupportInitialize
    {
        internal readonly Control owner;
        internal TextEditProperties(Control owner) { this.owner = owner; Appearance = new AppearanceObject(owner); }
        public AppearanceObject Appearance { get; }
        public MaskProperties Mask { get; } = new MaskProperties();
        /// <summary>
        /// ReadOnly and HideSelection act only when the owner is a text box; for a combo or
        /// SpinEdit the setter is ignored and the getter gives false (HideSelection true), while
        /// DevExpress makes those editors read-only too.
        /// </summary>
        public bool ReadOnly { get => (owner as TextBoxBase)?.ReadOnly ?? false; set { if (owner is TextBoxBase t) t.ReadOnly = value; } }
        public bool HideSelection { get => (owner as TextBoxBase)?.HideSelection ?? true; set { if (owner is TextBoxBase t) t.HideSelection = value; } }
        public event EventHandler Click { add => owner.Click += value; remove => owner.Click -= value; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class ButtonEditProperties : TextEditProperties
    {
        TextEditStyles style;
        internal ButtonEditProperties(Control owner) : base(owner) { }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(EditorButton b) => ButtonClick?.Invoke(owner, new ButtonPressedEventArgs(b));
        public TextEditStyles TextEditStyle
        {
            get => style;
            set
            {
                style = value;
                // On a combo any non-Standard style gives a drop-down list; elsewhere it only sets
                // ReadOnly, so HideTextEditor still shows the text and on SpinEdit has no effect,
                // unlike DevExpress, which hides the text box.
                if (owner is ComboBox cb) cb.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                else ReadOnly = value != TextEditStyles.Standard;
            }
        }
        internal event EventHandler Initialized;
        /// <summary>
        /// Buttons are built only when EndInit runs: buttons added to Buttons later never appear,
        /// and each further EndInit adds them all again, whereas DevExpress shows changes to
        /// Buttons at once.
        /// </summary>
        public override void EndInit() => Initialized?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A text box with a button for each EditorButton that is not a plain glyph.</summary>
    public class ButtonEdit : Control
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        public ButtonEdit()
        {
            Properties = new ButtonEditProperties(box);
            Properties.Initialized += (s, e) => { EditButtons.Add(this, Properties); box.BringToFront(); };
            Controls.Add(box);
            box.TextChanged += (s, e) => OnTextChanged(e);
            Size = new Size(100, 20);
        }
        public ButtonEditProperties Properties { get; }
        public override string Text { get => box?.Text ?? ""; set { if (box != null) box.Text = value; } }
        /// <summary>
        /// EditValue goes through Text, so reading it back gives a string, not the object assigned,
        /// unlike DevExpress, which keeps the object; TextEdit does the same.
        /// </summary>
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
    }

    /// <summary>A date picker; EditValue and DateTime are its date, EditValueChanged its ValueChanged.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit() { Format = DateTimePickerFormat.Short; }
        /// <summary>
        /// Null gives today's date here, unlike DevExpress DateEdit, whose EditValue can be null to
        /// leave the editor empty.
        /// </summary>
        public object EditValue { get => Value; set => Value = value == null ? DateTime.Today : Convert.ToDateTime(value); }
        public DateTime DateTime { get => Value; set => Value = value; }
        public event EventHandler EditValueChanged;
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    /// <summary>A time picker; Time and EditValue are its value, EditValueChanged its ValueChanged.</summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit() { Format = DateTimePickerFormat.Time; ShowUpDown = true; }
        /// <summary>
        /// Null gives the current time rather than an empty editor as in DevExpress.
        /// </summary>
        public object EditValue { get => Value; set => Value = value == null ? DateTime.Now : Convert.ToDateTime(value); }
        public DateTime Time { get => Value; set => Value = value; }
        public event EventHandler EditValueChanged;
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, e); }
    }

    static class EditButtons
    {
        /// <summary>Docks one small button per Combo/DropDown/Ellipsis button on the right of the editor.</summary>
        internal static void Add(Control host, ButtonEditProperties p)
        {
            foreach (EditorButton b in p.Buttons)
            {
                // A Glyph button gets no button here, while DevExpress draws it with its own
                // image; Combo and DropDown both get the down arrow.
                if (b.Kind == ButtonPredefines.Glyph) continue;
                var btn = new GlyphButton { Glyph = b.Kind == ButtonPredefines.Ellipsis ? 0 : 1, Dock = DockStyle.Right, Width = 18 };
                EditorButton eb = b;
                btn.Click += (s, e) => p.RaiseButtonClick(eb);
                host.Controls.Add(btn);
            }
        }
    }

    /// <summary>A small button drawing its glyph: 0 three dots, 1 an arrow down, 2 an arrow up.</summary>
    class GlyphButton : Button
    {
        internal int Glyph;
        public GlyphButton() { TabStop = false; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width / 2, y = Height / 2;
            if (Glyph == 0) for (int i = -1; i <= 1; i++) e.Graphics.FillRectangle(SystemBrushes.ControlText, x + i * 4 - 1, y, 2, 2);
            else e.Graphics.FillPolygon(SystemBrushes.ControlText, Glyph == 1
                ? new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) }
                : new[] { new Point(x - 3, y + 2), new Point(x + 4, y + 2), new Point(x, y - 2) });
        }
    }

    public class TextEdit : TextBox
    {
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public TextEdit() { Properties = new TextEditProperties(this); }
        public TextEditProperties Properties { get; }
        public string ToolTip { get => toolTip; set { toolTip = value; tip.SetToolTip(this, value); } }
        public string ToolTipTitle { get => tip.ToolTipTitle; set => tip.ToolTipTitle = value; }
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>The combo's own item list under the editor's name.</summary>
    public class ComboBoxItemCollection
    {
        readonly ComboBox.ObjectCollection items;
        internal ComboBoxItemCollection(ComboBox owner) { items = owner.Items; }
        public int Count => items.Count;
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public int Add(object item) => items.Add(item);
        public void AddRange(object[] range) => items.AddRange(range);
        public void Insert(int index, object item) => items.Insert(index, item);
        public void Clear() => items.Clear();
        public bool Contains(object item) => items.Contains(item);
        public void Remove(object item) => items.Remove(item);
    }

    public class ComboBoxProperties : ButtonEditProperties
    {
        internal ComboBoxProperties(ComboBox owner) : base(owner) { Items = new ComboBoxItemCollection(owner); }
        public ComboBoxItemCollection Items { get; }
        public int DropDownRows { get => ((ComboBox)owner).MaxDropDownItems; set => ((ComboBox)owner).MaxDropDownItems = value; }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new ComboBoxProperties(this); }
        public ComboBoxProperties Properties { get; }
        public BarManager MenuManager { get; set; }
        public object EditValue { get => SelectedItem ?? Text; set => Text = Convert.ToString(value); }
    }

    public class CheckEditProperties : ISupportInitialize
    {
        readonly Control owner;
        internal CheckEditProperties(Control owner) { this.owner = owner; }
        public string Caption { get => owner.Text; set => owner.Text = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new CheckEditProperties(this); }
        public CheckEditProperties Properties { get; }
        public BarManager MenuManager { get; set; }
    }

    public class ToggleSwitchProperties : ISupportInitialize
    {
        readonly ToggleSwitch owner;
        string onText = "On", offText = "Off";
        bool showText = true;
        internal ToggleSwitchProperties(ToggleSwitch owner) { this.owner = owner; }
        public string OnText { get => onText; set { onText = value; owner.ShowState(); } }
        public string OffText { get => offText; set { offText = value; owner.ShowState(); } }
        public bool ShowText { get => showText; set { showText = value; owner.ShowState(); } }
        public bool AllowThumbAnimation { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An on/off switch: IsOn is Checked, and Toggled fires on every change, also one made by code.</summary>
    public class ToggleSwitch : CheckBox
    {
        bool readOnly;
        public ToggleSwitch() { Properties = new ToggleSwitchProperties(this); ShowState(); }
        public ToggleSwitchProperties Properties { get; }
        public bool IsOn { get => Checked; set => Checked = value; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; AutoCheck = !value; } }
        public event EventHandler Toggled;
        internal void ShowState() => Text = Properties == null || !Properties.ShowText ? "" : (Checked ? Properties.OnText : Properties.OffText);
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); ShowState(); Toggled?.Invoke(this, EventArgs.Empty); }
    }

    public class TrackBarProperties : ISupportInitialize
    {
        readonly TrackBar owner;
        internal TrackBarProperties(TrackBar owner) { this.owner = owner; }
        public int Minimum { get => owner.Minimum; set => owner.Minimum = value; }
        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }
        /// <summary>
        /// ShowLabels, ShowValueToolTip and LabelAppearance are only stored; the WinForms track bar
        /// shows no tick labels or value tip for them.
        /// </summary>
        public bool ShowLabels { get; set; }
        public bool ShowValueToolTip { get; set; }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TrackBarControl : TrackBar
    {
        public TrackBarControl() { Properties = new TrackBarProperties(this); }
        public TrackBarProperties Properties { get; }
    }

    public class SpinEditProperties : ButtonEditProperties
    {
        readonly SpinEdit edit;
        decimal min, max, increment = 1;
        string editMask = "";
        internal SpinEditProperties(SpinEdit owner) : base(owner) { edit = owner; }
        /// <summary>Limits of Value; equal limits mean no limit. Changing them clamps the value.</summary>
        public decimal MinValue { get => min; set { min = value; edit.Value = edit.Value; } }
        public decimal MaxValue { get => max; set { max = value; edit.Value = edit.Value; } }
        public decimal Increment { get => increment; set => increment = value; }
        /// <summary>A .NET number format, optionally followed by a space and a unit text.</summary>
        public string EditMask { get => editMask; set { editMask = value ?? ""; edit.ShowValue(); } }
        public event SpinEventHandler Spin;
        internal bool RaiseSpin() { var e = new SpinEventArgs(); Spin?.Invoke(owner, e); return !e.Handled; }
    }

    /// <summary>A number editor: Value is kept within MinValue..MaxValue, shown through EditMask,
    /// stepped by Increment with the up/down buttons or keys, plus a button per Combo/Ellipsis EditorButton.
    /// Typed text is taken on Enter or on leaving the field.</summary>
    public class SpinEdit : Control
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        decimal value;
        bool showing;
        public SpinEdit()
        {
            Properties = new SpinEditProperties(this);
            Properties.Initialized += (s, e) => { EditButtons.Add(this, Properties); box.BringToFront(); };
            var spin = new Panel { Dock = DockStyle.Right, Width = 16 };
            var up = new GlyphButton { Glyph = 2, Dock = DockStyle.Top };
            var down = new GlyphButton { Glyph = 1, Dock = DockStyle.Fill };
            spin.Controls.Add(down);
            spin.Controls.Add(up);
            spin.Resize += (s, e) => up.Height = spin.Height / 2;
            up.Click += (s, e) => Step(true);
            down.Click += (s, e) => Step(false);
            Controls.Add(spin);
            Controls.Add(box);
            box.BringToFront();
            box.TextChanged += (s, e) => { if (!showing) OnTextChanged(e); };
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) TakeText();
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Step(e.KeyCode == Keys.Up); e.Handled = true; }
            };
            box.Leave += (s, e) => TakeText();
            Size = new Size(100, 20);
            ShowValue();
        }
        public SpinEditProperties Properties { get; }
        public BarManager MenuManager { get; set; }
        public event EventHandler ValueChanged, EditValueChanged;
        public object EditValue { get => Value; set => Value = Convert.ToDecimal(value ?? 0m); }
        public override string Text { get => box?.Text ?? ""; set { if (box != null) box.Text = value; } }

        public decimal Value
        {
            get => value;
            set
            {
                decimal min = Properties.MinValue, max = Properties.MaxValue;
                if (min != max) value = Math.Min(Math.Max(value, min), max);
                bool changed = value != this.value;
                this.value = value;
                ShowValue();
                if (changed) { ValueChanged?.Invoke(this, EventArgs.Empty); EditValueChanged?.Invoke(this, EventArgs.Empty); }
            }
        }

        internal void ShowValue()
        {
            string mask = Properties?.EditMask ?? "", unit = "";
            int space = mask.IndexOf(' ');
            if (space >= 0) { unit = mask.Substring(space); mask = mask.Substring(0, space); }
            showing = true;
            // Formats with the current culture; Properties.Mask.Culture is not read here, unlike
            // DevExpress, where the mask follows that culture.
            box.Text = value.ToString(mask.Length > 0 ? mask : "0.##########", CultureInfo.CurrentCulture) + unit;
            showing = false;
        }

        /// <summary>The number at the start of the typed text becomes Value; text that is no number keeps the old value.</summary>
        void TakeText()
        {
            var nf = CultureInfo.CurrentCulture.NumberFormat;
            string s = box.Text.Replace(nf.NumberGroupSeparator, "").Replace("\u00a0", "").Replace(" ", "");
            int n = 0;
            while (n < s.Length && (char.IsDigit(s[n]) || s[n] == '-' || s[n] == '+' || nf.NumberDecimalSeparator.IndexOf(s[n]) >= 0)) n++;
            if (decimal.TryParse(s.Substring(0, n), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal v)) Value = v;
            ShowValue();
        }

        void Step(bool up)
        {
            TakeText();
            if (Properties.RaiseSpin()) Value += up ? Properties.Increment : -Properties.Increment;
        }
    }
}
