// Stand-in for the DevExpress WinForms grid (DevExpress isn't served by any registry here):
// only the types and members the program calls, built on a System.Windows.Forms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    /// <summary>
    /// Grid types backed by one WinForms DataGridView: setting MainView or DataSource, changing a
    /// column property, or the column collection's Changed event rebuilds the grid's columns, its
    /// optional filter text boxes and its footer, and this rebuild waits between BeginInit and
    /// EndInit. Only None and Count exist here, while DevExpress also offers Sum, Min, Max, Average
    /// and Custom summaries, and this footer joins every Count summary into one label rather than
    /// showing each under its own column.
    /// </summary>
    public enum SummaryItemType { None, Count }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    public class GridColumnSummaryItemCollection : DXCollection<GridSummaryItem> { }

    // One DataGridView (Controls[0], Dock Fill) showing DataSource through the main view's columns,
    // a footer label at the bottom for the Count summaries, and with ShowAutoFilterRow a text box
    // above each column: then the grid shows a copy of only the rows whose cell text begins with
    // what is typed in it.
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Dgv = new DataGridView
        {
            Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoGenerateColumns = false, BackgroundColor = System.Drawing.SystemColors.Window
        };
        readonly Label footer = new Label { Dock = DockStyle.Bottom, Height = 20, Visible = false, BorderStyle = BorderStyle.FixedSingle };
        readonly Panel filter = new Panel { Dock = DockStyle.Top, Height = 22 };
        readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        BaseView view;
        object data;
        bool init;

        public GridControl()
        {
            Controls.Add(Dgv);
            Controls.Add(footer);
            Controls.Add(filter);
            Dgv.ColumnWidthChanged += (s, e) => Place();
            Dgv.Scroll += (s, e) => Place();
            Dgv.CellFormatting += (s, e) =>
            {
                if (e.Value is DateTime || e.Value is TimeSpan) { e.Value = Fmt(e.Value); e.FormattingApplied = true; }
            };
            Dgv.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    Dgv.CurrentCell = Dgv[e.ColumnIndex, e.RowIndex];
            };
            Dgv.DataBindingComplete += (s, e) =>
            {
                if ((view as GridView)?.BestFit == true) Fit();
                UpdateFooter();
            };
            ContextMenuStripChanged += (s, e) => Dgv.ContextMenuStrip = ContextMenuStrip;
        }

        public BaseView MainView
        {
            get => view;
            set { view = value; if (value != null) value.GridControl = this; Rebuild(); }
        }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.XtraGrid.Repository.ViewRepositoryCollection ViewCollection { get; } = new DevExpress.XtraGrid.Repository.ViewRepositoryCollection();
        public object DataSource { get => data; set { data = value; Rebuild(); } }

        void ISupportInitialize.BeginInit() => init = true;
        void ISupportInitialize.EndInit() { init = false; Rebuild(); }

        internal DataView Data => data as DataView ?? (data as DataTable)?.DefaultView;

        internal static string Fmt(object v) =>
            v is DateTime d ? (d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g"))
            : v is TimeSpan t ? t.ToString(@"hh\:mm") : Convert.ToString(v);

        // The shown columns: the view's visible ones in VisibleIndex order, or one per data column.
        internal List<GridColumn> Cols()
        {
            if (view is GridView v && v.Columns.Count > 0)
                return v.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            return Data?.Table.Columns.Cast<DataColumn>()
                .Select(c => new GridColumn { FieldName = c.ColumnName, Visible = true }).ToList() ?? new List<GridColumn>();
        }

        internal void Rebuild()
        {
            if (init) return;
            Dgv.DataSource = null;
            Dgv.Columns.Clear();
            if (view is GridView v)
            {
                Dgv.ReadOnly = !v.OptionsBehavior.Editable;
                footer.Visible = v.OptionsView.ShowFooter;
            }
            while (filter.Controls.Count > 0) filter.Controls[0].Dispose();
            bool auto = filter.Visible = (view as GridView)?.OptionsView.ShowAutoFilterRow == true;
            foreach (var c in Cols())
            {
                Dgv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = c.FieldName, DataPropertyName = c.FieldName, HeaderText = c.Caption, Width = Math.Max(c.Width, 5)
                });
                if (!auto) continue;
                var box = new TextBox { Name = c.FieldName, Text = typed.TryGetValue(c.FieldName, out var t) ? t : "" };
                box.TextChanged += (s, e) => { typed[box.Name] = box.Text; Filter(); };
                filter.Controls.Add(box);
            }
            Filter();
            Place();
        }

        void Filter()
        {
            var boxes = filter.Controls.Cast<Control>().Where(b => b.Text != "").ToList();
            DataTable copy = boxes.Count == 0 ? null : Data?.Table.Clone();
            if (copy != null)
                foreach (DataRowView r in Data)
                    if (boxes.All(b => Cell(r, b.Name).StartsWith(b.Text, StringComparison.CurrentCultureIgnoreCase)))
                        copy.ImportRow(r.Row);
            Dgv.DataSource = copy ?? data;
            UpdateFooter();
        }

        // Each filter box over its column, following the columns' widths and the grid's scrolling.
        void Place()
        {
            int x = 1 - Dgv.HorizontalScrollingOffset;
            foreach (Control b in filter.Controls)
            {
                int w = Dgv.Columns.Contains(b.Name) ? Dgv.Columns[b.Name].Width : 0;
                b.SetBounds(x, 0, w, filter.Height);
                x += w;
            }
        }

        internal static string Cell(DataRowView r, string field) => r.Row.Table.Columns.Contains(field) ? Fmt(r[field]) : "";

        // The rows that the filter boxes leave shown, in the grid's order.
        internal DataView Shown => Dgv.DataSource as DataView ?? (Dgv.DataSource as DataTable)?.DefaultView;

        internal void Fit()
        {
            Dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            foreach (DataGridViewColumn c in Dgv.Columns) c.Width = Math.Min(c.Width, 300);
        }

        void UpdateFooter()
        {
            int n = Shown?.Count ?? 0;
            footer.Text = string.Join("    ", Cols().SelectMany(c => c.Summary)
                .Where(s => s.SummaryType == SummaryItemType.Count).Select(s => string.Format(s.DisplayFormat ?? "{0}", n)));
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    public class ViewRepositoryCollection : DXCollection<BaseView> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        string caption, fld;
        int vi = -1, width = 75;
        internal GridView View;

        public string Name { get; set; }
        public string Caption { get => caption ?? FieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fld ?? ""; set { fld = value; Changed(); } }
        public bool Visible { get => vi >= 0; set { if (value != Visible) VisibleIndex = value ? 1000 : -1; } }
        public int VisibleIndex { get => vi; set { vi = value; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        /// <summary>
        /// Only stored: DevExpress uses this repository item as the column's cell editor, while
        /// this grid always builds plain text box columns.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        void Changed() => View?.GridControl?.Rebuild();
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        protected override void InsertItem(int index, GridColumn item) { item.View = view; base.InsertItem(index, item); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum EditorShowMode { Default, MouseDown }

    public abstract class BaseView : ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        /// <summary>
        /// Never read here, whereas in DevExpress MouseDown opens a cell's editor on the first
        /// click.
        /// </summary>
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsView
    {
        /// <summary>
        /// Never read here, whereas DevExpress grows each row to fit its cell content when this is
        /// true.
        /// </summary>
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        /// <summary>
        /// Never read: the preview prints no footer summaries whatever this holds, unlike
        /// DevExpress.
        /// </summary>
        public bool PrintFooter { get; set; } = true;
    }

    public class GridView : BaseView
    {
        internal bool BestFit;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Columns.Changed += () => GridControl?.Rebuild();
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        /// <summary>
        /// Unlike DevExpress, which fits the columns once, setting this flag makes the grid refit
        /// after every rebinding, and each column is capped at 300 wide.
        /// </summary>
        public void BestFitColumns() { BestFit = true; GridControl?.Fit(); }

        // The focused row is the inner DataGridView's CurrentRow.
        public DataRow GetFocusedDataRow() => (GridControl?.Dgv.CurrentRow?.DataBoundItem as DataRowView)?.Row;

        public object GetFocusedRowCellValue(GridColumn column)
        {
            var r = GetFocusedDataRow();
            return r == null || column == null || !r.Table.Columns.Contains(column.FieldName) ? null : r[column.FieldName];
        }
    }
}
