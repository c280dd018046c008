// Stand-in for DevExpress WinForms list editors (DevExpress.XtraEditors): only the members this product calls, on plain WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of a checked list: its CheckState is the check mark the list shows.</summary>
    public class CheckedListBoxItem
    {
        internal CheckedListBoxControl Owner;
        CheckState state;
        /// <summary>
        /// Enabled is only stored: a disabled item still shows normally and can be checked, while
        /// DevExpress greys it out and blocks checking.
        /// </summary>
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) { Value = value; Description = description; state = checkState; Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public CheckState CheckState
        {
            get { int i = Owner?.Items.IndexOf(this) ?? -1; return i >= 0 ? Owner.GetItemCheckState(i) : state; }
            set { state = value; int i = Owner?.Items.IndexOf(this) ?? -1; if (i >= 0) Owner.SetItemCheckState(i, value); }
        }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A list box; with AllowHtmlDraw its items' tags are not shown and &lt;br&gt; breaks lines.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        DefaultBoolean html = DefaultBoolean.Default;
        public ListBoxControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public ImageCollection HtmlImages { get; set; }
        public DefaultBoolean AllowHtmlDraw
        {
            get => html;
            // The HTML mode only strips tags and draws plain text, and HtmlImages is not used,
            // while DevExpress renders formatting tags and images.
            set { html = value; DrawMode = value == DefaultBoolean.True ? DrawMode.OwnerDrawVariable : DrawMode.Normal; }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (e.Index >= 0 && e.Index < Items.Count)
                e.ItemHeight = Math.Max(ItemHeight, TextRenderer.MeasureText(Html.Strip(GetItemText(Items[e.Index])), Font).Height + 4);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, Html.Strip(GetItemText(Items[e.Index])), e.Font, Rectangle.Inflate(e.Bounds, -2, -2), e.ForeColor, TextFormatFlags.Left);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        /// <summary>A double click always comes as a mouse event, left button, at the pointer.</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (!(e is MouseEventArgs))
            {
                Point p = PointToClient(MousePosition);
                e = new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0);
            }
            base.OnDoubleClick(e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The checked list's items as CheckedListBoxItem objects.</summary>
    public class CheckedListBoxItemCollection : IEnumerable
    {
        readonly CheckedListBoxControl owner;
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }
        CheckedListBox.ObjectCollection Base => ((CheckedListBox)owner).Items;
        public int Count => Base.Count;
        public CheckedListBoxItem this[int index] => (CheckedListBoxItem)Base[index];
        public int IndexOf(CheckedListBoxItem item) => Base.IndexOf(item);
        public int Add(object value) => Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value, null, CheckState.Unchecked, true));
        public int Add(object value, string description, CheckState state, bool enabled) => Add(new CheckedListBoxItem(value, description, state, enabled));
        int Add(CheckedListBoxItem item)
        {
            CheckState state = item.CheckState;
            item.Owner = owner;
            return Base.Add(item, state);
        }
        public void Remove(CheckedListBoxItem item) => Base.Remove(item);
        public void Clear() => Base.Clear();
        public IEnumerator GetEnumerator() => Base.GetEnumerator();
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl() { Items = new CheckedListBoxItemCollection(this); }
        public new CheckedListBoxItemCollection Items { get; }
        public int ItemCount => base.Items.Count;
        public new event Controls.ItemCheckEventHandler ItemCheck;

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            // Raised from the WinForms ItemCheck, before the new state is stored, so a CheckState
            // read in a handler is still the old one; DevExpress raises ItemCheck after the
            // change.
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        readonly RadioGroup owner;
        internal RadioGroupItemCollection(RadioGroup owner) { this.owner = owner; }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); owner.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); owner.Rebuild(); }
    }

    public class RadioGroupProperties : ISupportInitialize
    {
        internal RadioGroupProperties(RadioGroup owner) { Appearance = new AppearanceObject(owner); Items = new RadioGroupItemCollection(owner); }
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// BorderStyle is only stored; the panel's own border does not change with it.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public RadioGroupItemCollection Items { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>One radio button per item, stacked; SelectedIndexChanged fires on every real change, also one made by code.</summary>
    public class RadioGroup : Panel
    {
        readonly List<RadioButton> buttons = new List<RadioButton>();
        int selected = -1;
        public RadioGroup() { Properties = new RadioGroupProperties(this); }
        public RadioGroupProperties Properties { get; }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get => selected;
            set
            {
                if (value < -1 || value >= buttons.Count) value = -1;
                if (value == selected) return;
                selected = value;
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Read-only here; in DevExpress EditValue can be set to select the item with that value.
        /// </summary>
        public object EditValue => selected >= 0 ? Properties.Items[selected].Value : null;

        internal void Rebuild()
        {
            foreach (var b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (var item in Properties.Items)
            {
                var b = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoCheck = false };
                b.Click += (s, e) => SelectedIndex = buttons.IndexOf((RadioButton)s);
                buttons.Add(b);
                Controls.Add(b);
            }
            if (selected >= buttons.Count) selected = -1;
            if (selected >= 0) buttons[selected].Checked = true;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (buttons.Count == 0) return;
            int h = Math.Max(Font.Height + 6, ClientSize.Height / buttons.Count);
            for (int i = 0; i < buttons.Count; i++) buttons[i].SetBounds(4, i * h, ClientSize.Width - 8, h);
        }
    }
}
