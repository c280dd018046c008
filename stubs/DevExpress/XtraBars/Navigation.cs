// Stand-in for DevExpress WinForms navigation (DevExpress.XtraBars.Navigation: tab pane, accordion): only the members this product calls, on plain WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }
    public enum ExpandElementMode { Single, Multiple }
    public enum HeaderElementAlignment { Left, Right }
    public enum HeaderElementType { Image, Text, HeaderControl, ContextButtons }
    public enum ItemShowMode { Default, Image, Text, ImageAndText }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden }

    public class SelectedPageChangingEventArgs : CancelEventArgs
    {
        public SelectedPageChangingEventArgs(NavigationPageBase page) { Page = page; }
        public NavigationPageBase Page { get; }
    }
    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase page) { Page = page; }
        public NavigationPageBase Page { get; }
    }
    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class NavigationPageBase : Panel
    {
        internal TabPane Owner;
        bool pageVisible = true;
        public string Caption { get => Text; set { Text = value; Owner?.Invalidate(); } }
        public bool PageVisible
        {
            get => pageVisible;
            set { pageVisible = value; if (Owner != null) { if (!value && Owner.SelectedPage == this) Owner.SelectFirst(); Owner.Invalidate(); } }
        }
    }

    public class TabNavigationPage : NavigationPageBase
    {
        public Padding BackgroundPadding { get; set; }
    }

    public class PageProperties { public ItemShowMode ShowMode { get; set; } }

    public class NavigationPageCollection : Collection<NavigationPageBase>
    {
        readonly TabPane owner;
        internal NavigationPageCollection(TabPane owner) { this.owner = owner; }
        public void AddRange(NavigationPageBase[] pages) { foreach (var p in pages) Add(p); }

        protected override void InsertItem(int index, NavigationPageBase page)
        {
            base.InsertItem(index, page);
            page.Owner = owner;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            if (page.Parent != owner) owner.Controls.Add(page);
            if (owner.SelectedPage == null) owner.SelectFirst();
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            NavigationPageBase page = this[index];
            base.RemoveItem(index);
            page.Owner = null;
            owner.Controls.Remove(page);
            if (owner.SelectedPage == page) owner.SelectFirst();
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (var page in this) { page.Owner = null; owner.Controls.Remove(page); }
            base.ClearItems();
            owner.SelectedPage = null;
            owner.Invalidate();
        }
    }

    /// <summary>Pages under a row of tab headers; one page shows at a time. Changing the selected page (by a
    /// click or by code) raises SelectedPageChanging, which may cancel it, then SelectedPageChanged.</summary>
    public class TabPane : Control, ISupportInitialize
    {
        NavigationPageBase selected;
        readonly List<KeyValuePair<Rectangle, NavigationPageBase>> heads = new List<KeyValuePair<Rectangle, NavigationPageBase>>();

        public TabPane()
        {
            Pages = new NavigationPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        int HeaderHeight => Font.Height + 14;
        public NavigationPageCollection Pages { get; }
        /// <summary>
        /// ShowMode is ignored in this stub, whose tab headers show captions only and never images.
        /// </summary>
        public PageProperties PageProperties { get; } = new PageProperties();
        public Size RegularSize { get; set; }
        public event SelectedPageChangingEventHandler SelectedPageChanging;
        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public NavigationPageBase SelectedPage
        {
            get => selected;
            set
            {
                if (value == selected) return;
                var changing = new SelectedPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                selected = value;
                foreach (var p in Pages) p.Visible = p == value;
                Invalidate();
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(value));
            }
        }

        internal void SelectFirst()
        {
            NavigationPageBase first = null;
            foreach (var p in Pages) if (p.PageVisible) { first = p; break; }
            SelectedPage = first;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase p && !Pages.Contains(p)) p.Visible = false;
        }

        public override Rectangle DisplayRectangle => new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight));

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            heads.Clear();
            int x = 2;
            foreach (var p in Pages)
            {
                if (!p.PageVisible) continue;
                int w = TextRenderer.MeasureText(p.Caption ?? "", Font).Width + 24;
                var r = new Rectangle(x, 2, w, HeaderHeight - 4);
                heads.Add(new KeyValuePair<Rectangle, NavigationPageBase>(r, p));
                if (p == selected) e.Graphics.FillRectangle(SystemBrushes.ControlLightLight, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, p.Caption ?? "", Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                x += w + 2;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var h in heads) if (h.Key.Contains(e.Location)) { SelectedPage = h.Value; break; }
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
        // Pages added while the designer suspends layout are laid out when the pane is first shown.
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType type) : this(type, HeaderElementAlignment.Left) { }
        /// <summary>
        /// type is ignored in this stub, so the template holds only alignments.
        /// </summary>
        public HeaderElementInfo(HeaderElementType type, HeaderElementAlignment alignment) { Alignment = alignment; }
        public HeaderElementAlignment Alignment { get; set; }
    }

    public class HeaderTemplate : List<HeaderElementInfo>
    {
        /// <summary>
        /// Both methods do nothing in this stub. DevExpress moves the header's text or image to
        /// that position.
        /// </summary>
        public void SetTextPosition(int position, HeaderElementAlignment alignment) { }
        public void SetImagePosition(int position, HeaderElementAlignment alignment) { }
    }

    public class AccordionElementImageOptions
    {
        readonly AccordionControlElement owner;
        Image image;
        internal AccordionElementImageOptions(AccordionControlElement owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.Changed(); } }
    }

    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        readonly AccordionControl control;
        readonly AccordionControlElement parent;
        internal AccordionControlElementCollection(AccordionControl control, AccordionControlElement parent) { this.control = control; this.parent = parent; }
        /// <summary>The element of that Name, or null.</summary>
        public AccordionControlElement this[string name] { get { foreach (var e in this) if (e.Name == name) return e; return null; } }
        public void AddRange(AccordionControlElement[] elements) { foreach (var e in elements) Add(e); }
        AccordionControl Control => control ?? parent.Control;
        protected override void InsertItem(int index, AccordionControlElement e) { base.InsertItem(index, e); e.ParentElement = parent; e.Root = control; Control?.PerformLayout(); }
        protected override void RemoveItem(int index) { this[index].ParentElement = null; this[index].Root = null; base.RemoveItem(index); Control?.PerformLayout(); }
        protected override void ClearItems() { foreach (var e in this) { e.ParentElement = null; e.Root = null; } base.ClearItems(); Control?.PerformLayout(); }
    }

    /// <summary>A row of the accordion: a group or an item with an optional header control and content container.</summary>
    public class AccordionControlElement : Component
    {
        internal AccordionControlElement ParentElement;
        internal AccordionControl Root;
        string text = "";
        bool expanded, visible = true, headerVisible = true;
        Control headerControl;
        AccordionContentContainer content;

        public AccordionControlElement() { Elements = new AccordionControlElementCollection(null, this); ImageOptions = new AccordionElementImageOptions(this); }
        public AccordionControlElement(ElementStyle style) : this() { Style = style; }
        internal AccordionControl Control => Root ?? ParentElement?.Control;
        internal void Changed() => Control?.PerformLayout();

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public ElementStyle Style { get; set; }
        public AccordionControlElementCollection Elements { get; }
        public AccordionElementImageOptions ImageOptions { get; }
        public HeaderTemplate HeaderTemplate { get; } = new HeaderTemplate();
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool HeaderVisible { get => headerVisible; set { headerVisible = value; Changed(); } }
        public Control HeaderControl { get => headerControl; set { headerControl = value; Changed(); } }
        public AccordionContentContainer ContentContainer { get => content; set { content = value; Changed(); } }
        public event EventHandler Click;
        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
        internal virtual bool IsSeparator => false;
    }

    public class AccordionControlSeparator : AccordionControlElement
    {
        internal override bool IsSeparator => true;
    }

    public class AccordionContentContainer : Panel { }

    /// <summary>Elements in rows from the top: a header row per element (text, image, header control at the right),
    /// then, when expanded, its content container or its child elements; separators are thin lines. The header
    /// controls and containers are children of this control. A click on a header expands/collapses it, or selects
    /// an item and raises its Click.</summary>
    public class AccordionControl : Panel, ISupportInitialize
    {
        AccordionControlElement selected;
        readonly List<KeyValuePair<Rectangle, AccordionControlElement>> rows = new List<KeyValuePair<Rectangle, AccordionControlElement>>();
        readonly ToolTip tip = new ToolTip();

        public AccordionControl()
        {
            Elements = new AccordionControlElementCollection(this, null);
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AccordionControlElementCollection Elements { get; }
        /// <summary>
        /// Ignored in this stub, which selects any clicked row without children or content.
        /// DevExpress highlights items only when this is true.
        /// </summary>
        public bool AllowItemSelection { get; set; }
        /// <summary>
        /// Ignored in this stub, so expanding one group never collapses another, unlike Single in
        /// DevExpress, which keeps one group open.
        /// </summary>
        public ExpandElementMode ExpandElementMode { get; set; }
        public bool ExpandGroupOnHeaderClick { get; set; } = true;
        public bool ExpandItemOnHeaderClick { get; set; } = true;
        /// <summary>
        /// Ignored in this stub, which always uses the standard AutoScroll bars.
        /// </summary>
        public ScrollBarMode ScrollBarMode { get; set; }
        /// <summary>
        /// No expand buttons are drawn in this stub whatever these are set to. DevExpress draws
        /// them when they are true.
        /// </summary>
        public bool ShowGroupExpandButtons { get; set; } = true;
        public bool ShowItemExpandButtons { get; set; } = true;
        public AccordionControlElement SelectedElement { get => selected; set { selected = value; Invalidate(); } }
        int RowHeight => Font.Height + 14;

        bool laying;
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (laying) return;
            laying = true;
            try { Arrange(); } finally { laying = false; }
        }

        void Arrange()
        {
            rows.Clear();
            var placed = new HashSet<Control>();
            int y = AutoScrollPosition.Y, width = ClientSize.Width;
            foreach (var el in Elements) Place(el, 0, ref y, width, placed);
            foreach (Control c in Controls) if (!placed.Contains(c)) c.Visible = false;
            AutoScrollMinSize = new Size(0, y - AutoScrollPosition.Y);
            Invalidate();
        }

        void Place(AccordionControlElement el, int indent, ref int y, int width, HashSet<Control> placed)
        {
            if (!el.Visible) return;
            if (el.IsSeparator) { rows.Add(new KeyValuePair<Rectangle, AccordionControlElement>(new Rectangle(0, y, width, 7), el)); y += 7; return; }
            if (el.HeaderVisible)
            {
                var r = new Rectangle(0, y, width, RowHeight);
                rows.Add(new KeyValuePair<Rectangle, AccordionControlElement>(r, el));
                Control hc = el.HeaderControl;
                if (hc != null)
                {
                    if (hc.Parent != this) Controls.Add(hc);
                    hc.Location = new Point(width - hc.Width - 6, y + (RowHeight - hc.Height) / 2);
                    hc.Visible = true;
                    placed.Add(hc);
                }
                y += RowHeight;
            }
            if (!el.Expanded && el.HeaderVisible) return;
            if (el.ContentContainer != null)
            {
                Control c = el.ContentContainer;
                if (c.Parent != this) Controls.Add(c);
                c.SetBounds(0, y, width, c.Height);
                c.Visible = true;
                placed.Add(c);
                y += c.Height;
            }
            foreach (var child in el.Elements) Place(child, indent + 1, ref y, width, placed);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var row in rows)
            {
                Rectangle r = row.Key;
                AccordionControlElement el = row.Value;
                if (el.IsSeparator) { e.Graphics.DrawLine(SystemPens.ControlLight, 8, r.Top + 3, r.Right - 8, r.Top + 3); continue; }
                bool group = el.ParentElement == null && el.Style == ElementStyle.Group;
                if (group) e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
                if (el == selected) e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, r);
                int x = group ? 6 : 16;
                if (el.ImageOptions.Image != null) { e.Graphics.DrawImage(el.ImageOptions.Image, new Rectangle(x, r.Top + (r.Height - 16) / 2, 16, 16)); x += 22; }
                int right = el.HeaderControl != null && el.HeaderControl.Visible ? el.HeaderControl.Left - 4 : r.Right - 4;
                using (var f = group ? new Font(Font, FontStyle.Bold) : (Font)Font.Clone())
                    TextRenderer.DrawText(e.Graphics, el.Text, f, new Rectangle(x, r.Top, Math.Max(0, right - x), r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        AccordionControlElement RowAt(Point p)
        {
            foreach (var row in rows) if (row.Key.Contains(p) && !row.Value.IsSeparator) return row.Value;
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            AccordionControlElement el = RowAt(e.Location);
            if (el == null) return;
            bool group = el.Style == ElementStyle.Group;
            if (el.Elements.Count > 0 || el.ContentContainer != null)
            {
                if (group ? ExpandGroupOnHeaderClick : ExpandItemOnHeaderClick) el.Expanded = !el.Expanded;
            }
            else SelectedElement = el;
            el.OnClick();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string hint = RowAt(e.Location)?.Hint ?? "";
            if (tip.GetToolTip(this) != hint) tip.SetToolTip(this, hint);
        }

        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); PerformLayout(); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); PerformLayout(); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }
    }
}
