// Stand-in for DevExpress WinForms grid (DevExpress.XtraGrid): only the members this product calls, on a DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows DataSource in a read-only DataGridView with the columns of its GridView.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The grid is always read-only with full-row selection; OptionsBehavior.Editable,
        /// FocusRectStyle and the OptionsView and OptionsSelection settings other than
        /// ShowColumnHeaders are stored but never applied, unlike DevExpress, where they change how
        /// the view looks and behaves.
        /// </summary>
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, AutoGenerateColumns = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        BaseView view;
        public GridControl()
        {
            Controls.Add(Grid);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
        }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView { get => view; set { view = value; if (value != null) value.GridControl = this; } }
        public object DataSource { get => Grid.DataSource; set { (view as GridView)?.MakeColumns(); Grid.DataSource = value; } }
        public void BeginInit() { }
        public void EndInit() => (view as GridView)?.MakeColumns();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent here, so a visible column left at index -1 is
        /// still shown and sorts ahead of the rest, whereas in DevExpress a VisibleIndex of -1
        /// hides the column.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridColumnCollection : List<GridColumn> { }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool ShowIndicator { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    /// <summary>The rows and columns of a GridControl: a column per visible GridColumn, bound to its FieldName.</summary>
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        internal void MakeColumns()
        {
            DataGridView g = GridControl?.Grid;
            if (g == null) return;
            g.Columns.Clear();
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            var shown = Columns.FindAll(c => c.Visible);
            shown.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            foreach (var c in shown) g.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name ?? c.FieldName, HeaderText = c.Caption ?? c.FieldName, DataPropertyName = c.FieldName });
        }

        public int[] GetSelectedRows()
        {
            var rows = new List<int>();
            DataGridView g = GridControl?.Grid;
            if (g != null) foreach (DataGridViewRow r in g.SelectedRows) rows.Add(r.Index);
            if (rows.Count == 0 && g?.CurrentRow != null) rows.Add(g.CurrentRow.Index);
            rows.Sort();
            return rows.ToArray();
        }

        /// <summary>The value of the column's field in the row, read from the bound record.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            DataGridView g = GridControl?.Grid;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count) return null;
            object item = g.Rows[rowHandle].DataBoundItem;
            PropertyDescriptor p = item == null ? null : TypeDescriptor.GetProperties(item).Find(column.FieldName, true);
            return p?.GetValue(item);
        }
    }
}
