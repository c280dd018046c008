// Stand-in for DevExpress WinForms bars (DevExpress.XtraBars): only the members this product calls, on ToolStrip/StatusStrip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }
    public enum BarStaticItemSize { None, Content, Spring }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, LinkPersistInfo link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public LinkPersistInfo Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index) { Index = index; }
        public int Index { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class BarItemImageOptions
    {
        readonly BarItem owner;
        Image image;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.Sync(); } }
    }

    public class SuperToolTip
    {
        internal SuperToolTip(BarItem owner) { Items = new TipLines(owner); }
        public Collection<string> Items { get; }
        class TipLines : Collection<string>
        {
            readonly BarItem owner;
            public TipLines(BarItem owner) { this.owner = owner; }
            protected override void InsertItem(int i, string s) { base.InsertItem(i, s); owner.Sync(); }
            protected override void ClearItems() { base.ClearItems(); owner.Sync(); }
        }
    }

    /// <summary>A command of the bars. Each link of it shows as a ToolStrip item that follows its Caption,
    /// Enabled, Visibility, image and tip.</summary>
    public class BarItem : Component
    {
        internal readonly List<KeyValuePair<ToolStripItem, LinkPersistInfo>> shown = new List<KeyValuePair<ToolStripItem, LinkPersistInfo>>();
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        public BarItem() { ImageOptions = new BarItemImageOptions(this); SuperTip = new SuperToolTip(this); }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public SuperToolTip SuperTip { get; }
        public string Caption { get => caption; set { caption = value ?? ""; Sync(); } }
        /// <summary>
        /// Hint is only stored, and the tooltip shows the SuperTip lines or else the caption,
        /// whereas DevExpress shows Hint as the tooltip.
        /// </summary>
        public string Hint { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Sync(); } }
        public event ItemClickEventHandler ItemClick;

        internal virtual ToolStripItem Create() => new ToolStripButton();

        internal ToolStripItem Show(LinkPersistInfo link)
        {
            ToolStripItem t = Create();
            t.Click += (s, e) => OnClick(link);
            shown.Add(new KeyValuePair<ToolStripItem, LinkPersistInfo>(t, link));
            Sync();
            return t;
        }

        internal virtual void OnClick(LinkPersistInfo link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        internal void Sync()
        {
            foreach (var p in shown)
            {
                ToolStripItem t = p.Key;
                LinkPersistInfo link = p.Value;
                // Of the link's UserDefine flags only Caption is honoured, so width and glyph
                // overrides of a link have no effect.
                bool custom = link != null && (link.UserDefine & BarLinkUserDefines.Caption) != 0;
                t.Text = custom ? link.UserCaption : caption;
                t.Image = ImageOptions.Image;
                t.Enabled = enabled;
                // Only Never hides the item, and OnlyInCustomizing and OnlyInRuntime both show it,
                // whereas DevExpress hides an OnlyInCustomizing item at run time.
                t.Visible = visibility != BarItemVisibility.Never;
                t.ToolTipText = SuperTip.Items.Count > 0 ? string.Join("\n", SuperTip.Items) : t.Text;
                BarItemPaintStyle style = link?.PaintStyle ?? BarItemPaintStyle.Standard;
                // When there is an image, every style but CaptionGlyph shows the image alone, so
                // Caption shows no caption, whereas DevExpress shows only the text.
                if (!(t is ToolStripLabel))
                    t.DisplayStyle = t.Image == null ? ToolStripItemDisplayStyle.Text
                        : style == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
                SyncMore(t);
            }
        }

        internal virtual void SyncMore(ToolStripItem t) { }
    }

    public class BarButtonItem : BarItem { }

    /// <summary>A click flips Checked, which raises CheckedChanged, and then raises ItemClick.
    /// CheckedChanged fires on every real change, also one made by code.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                Sync();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        internal override void OnClick(LinkPersistInfo link) { Checked = !Checked; base.OnClick(link); }
        internal override void SyncMore(ToolStripItem t) => ((ToolStripButton)t).Checked = isChecked;
    }

    public class BarStaticItem : BarItem
    {
        int width;
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        /// <summary>
        /// Border is only stored, so the status label draws no border.
        /// </summary>
        public BorderStyles Border { get; set; }
        public int Width { get => width; set { width = value; Sync(); } }
        internal override ToolStripItem Create() => new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
        internal override void SyncMore(ToolStripItem t)
        {
            t.AutoSize = width <= 0 && AutoSize != BarStaticItemSize.None;
            if (!t.AutoSize && width > 0) t.Width = width;
        }
    }

    /// <summary>A drop-down listing Strings; picking one raises ListItemClick with its index.</summary>
    public class BarListItem : BarItem
    {
        public List<string> Strings { get; } = new List<string>();
        public event ListItemClickEventHandler ListItemClick;
        internal override ToolStripItem Create()
        {
            var d = new ToolStripDropDownButton();
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int index = i;
                    d.DropDownItems.Add(Strings[i], null, (s2, e2) => ListItemClick?.Invoke(this, new ListItemClickEventArgs(index)));
                }
            };
            return d;
        }
        internal override void OnClick(LinkPersistInfo link) { }
    }

    public class BarDockingMenuItem : BarItem
    {
        public bool ShowChecks { get; set; }
    }

    /// <summary>
    /// WorkspaceManager and the Show flags are only stored, so the item is a plain button with no
    /// list of workspaces.
    /// </summary>
    public class BarWorkspaceMenuItem : BarItem
    {
        public bool ShowChecks { get; set; }
        public bool ShowMenuCaption { get; set; }
        public bool ShowNumbers { get; set; }
        public WorkspaceManager WorkspaceManager { get; set; }
    }

    /// <summary>
    /// Shows as a plain button with no sub-menu, whereas DevExpress gives a list of skins to pick
    /// from.
    /// </summary>
    public class SkinBarSubItem : BarItem { }

    /// <summary>A link of an item on a bar or menu: its place, group start and caption/paint style overrides.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { UserDefine = userDefine; PaintStyle = paintStyle; }
        /// <summary>
        /// The visible, mostRecentlyUsed, userWidth and userGlyph arguments are dropped, and only
        /// caption, group start and paint style are kept.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption, bool beginGroup, bool visible, bool mostRecentlyUsed, int userWidth, Image userGlyph, BarItemPaintStyle paintStyle)
            : this(userDefine, item, paintStyle) { UserCaption = userCaption; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarLinkUserDefines UserDefine { get; }
        public string UserCaption { get; } = "";
        public BarItemPaintStyle PaintStyle { get; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    /// <summary>
    /// These options are only stored, and the user cannot move, close or customise the strip.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawBorder { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A tool bar (or the status bar): its links shown as one ToolStrip in the dock control of its side.</summary>
    public class Bar
    {
        internal ToolStrip Strip;
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        /// <summary>
        /// DockCol, DockRow, Offset and CanDockStyle are ignored, so each bar goes to its side in
        /// the order of Bars and cannot float or be moved.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int Offset { get; set; }
        public bool Visible { get; set; } = true;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }

        internal ToolStrip Build()
        {
            ToolStrip s = Manager != null && Manager.StatusBar == this ? new StatusStrip { SizingGrip = false } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            s.Text = Text ?? BarName;
            s.ShowItemToolTips = true;
            s.Visible = Visible;
            int size = 16;
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                if (link.BeginGroup && s.Items.Count > 0) s.Items.Add(new ToolStripSeparator());
                s.Items.Add(link.Item.Show(link));
                Image im = link.Item.ImageOptions.Image;
                if (im != null) size = Math.Max(size, Math.Min(32, im.Height));
            }
            s.ImageScalingSize = new Size(size, size);
            return s;
        }
    }

    public class BarCollection : Collection<Bar>
    {
        readonly BarManager owner;
        internal BarCollection(BarManager owner) { this.owner = owner; }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
        protected override void InsertItem(int index, Bar bar) { base.InsertItem(index, bar); bar.Manager = owner; }
    }

    public class BarItemCollection : List<BarItem> { }

    /// <summary>Holds the bars and items of a form; at EndInit (or when a dock control first shows) each
    /// bar becomes a ToolStrip in the dock control of its side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Bars = new BarCollection(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public BarCollection Bars { get; }
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public BarItemCollection Items { get; } = new BarItemCollection();
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        internal void Build()
        {
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            foreach (Bar bar in Bars)
            {
                if (bar.Strip != null) continue;
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                // The designer adds the dock controls top, bottom, left, right; that order stands in for a missing Dock.
                BarDockControl dock = DockControls.Find(d => d.Dock == side) ?? (DockControls.Count == 4 ? DockControls[Array.IndexOf(sides, side)] : null);
                if (dock == null) continue;
                dock.Dock = side;
                bar.Strip = bar.Build();
                dock.Host(bar.Strip);
            }
        }

        public void BeginInit() { }
        public void EndInit() => Build();
    }

    /// <summary>The strip along one side of the form that holds that side's bars.</summary>
    public class BarDockControl : Panel
    {
        BarManager manager;
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get => manager; set { manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); } }

        internal void Host(ToolStrip strip)
        {
            strip.Dock = Dock;
            Controls.Add(strip);
            strip.BringToFront();
            Fit();
            strip.Resize += (s, e) => Fit();
        }

        void Fit()
        {
            int size = 0;
            foreach (Control c in Controls) size += Dock == DockStyle.Left || Dock == DockStyle.Right ? c.PreferredSize.Width : c.PreferredSize.Height;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = size; else Height = size;
        }

        protected override void OnCreateControl() { base.OnCreateControl(); manager?.Build(); }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
