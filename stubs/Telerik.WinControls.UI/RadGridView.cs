// Stand-in for the Telerik WinForms UI suite: the grid (over a WinForms DataGridView) and its CSV
// export. A data source is read once into unbound columns and rows, one column per public property
// of the rows (anonymous query rows included); bool columns show as check boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public enum GridViewSelectionMode { CellSelect, FullRowSelect }

    public class TableViewDefinition { }

    /// <summary>The grid's settings; the ones with a DataGridView counterpart are passed on to it.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        readonly DataGridView grid;
        internal GridViewTemplate(DataGridView grid) { this.grid = grid; }
        public bool AllowAddNewRow { get => grid.AllowUserToAddRows; set => grid.AllowUserToAddRows = value; }
        public bool AllowDeleteRow { get => grid.AllowUserToDeleteRows; set => grid.AllowUserToDeleteRows = value; }
        public bool AllowEditRow { get => !grid.ReadOnly; set => grid.ReadOnly = !value; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get => grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None;
            set => grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }
        public bool EnableAlternatingRowColor
        {
            get => !grid.AlternatingRowsDefaultCellStyle.BackColor.IsEmpty;
            set => grid.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.WhiteSmoke : Color.Empty;
        }
        /// <summary>
        /// These settings are only stored and nothing in this stub reads them, whereas in Telerik
        /// they switch the grid's context menus, column chooser, grouping, row reordering and
        /// filtering.
        /// </summary>
        public bool AllowCellContextMenu { get; set; }
        public bool AllowColumnChooser { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        public bool AllowDragToGroup { get; set; }
        public bool AllowRowReorder { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ShowFilteringRow { get; set; }
        public TableViewDefinition ViewDefinition { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A grid row as the cell events and CurrentRow hand it out; its kind tells header rows from data rows.</summary>
    public class GridViewRowInfo
    {
        readonly DataGridViewRow row;
        internal GridViewRowInfo(DataGridViewRow row) { this.row = row; }
        public DataGridViewCellCollection Cells => row?.Cells;

        internal static GridViewRowInfo Of(DataGridView grid, int rowIndex)
        {
            if (rowIndex < 0) return new GridViewTableHeaderRowInfo();
            DataGridViewRow row = grid.Rows[rowIndex];
            return row.IsNewRow ? new GridViewNewRowInfo(row) : new GridViewDataRowInfo(row);
        }
    }

    public class GridViewDataRowInfo : GridViewRowInfo { internal GridViewDataRowInfo(DataGridViewRow row) : base(row) { } }
    public class GridViewNewRowInfo : GridViewRowInfo { internal GridViewNewRowInfo(DataGridViewRow row) : base(row) { } }
    public class GridViewTableHeaderRowInfo : GridViewRowInfo { internal GridViewTableHeaderRowInfo() : base(null) { } }
    /// <summary>
    /// GridViewRowInfo.Of never gives a group row, so handlers never see one here, unlike Telerik,
    /// which shows group rows once the grid is grouped.
    /// </summary>
    public class GridViewGroupRowInfo : GridViewRowInfo { internal GridViewGroupRowInfo() : base(null) { } }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    /// <summary>
    /// Only the row is passed in this stub; Telerik's GridViewCellEventArgs also gives the column
    /// and cell.
    /// </summary>
    public class GridViewCellEventArgs : EventArgs
    {
        internal GridViewCellEventArgs(GridViewRowInfo row) { Row = row; }
        public GridViewRowInfo Row { get; }
    }

    /// <summary>A grid column; in fill mode its width is its share of the grid's width.</summary>
    public class GridViewDataColumn
    {
        readonly DataGridViewColumn column;
        internal GridViewDataColumn(DataGridViewColumn column) { this.column = column; }
        public int Width
        {
            get => column.Width;
            set
            {
                column.FillWeight = value;
                column.Width = value;
                column.DataGridView.PerformLayout(); // Mono shares out the fill widths again only on layout
            }
        }
        /// <summary>Sizes the column to its widest cell or header.</summary>
        public void BestFit()
        {
            column.DataGridView.AutoResizeColumn(column.Index, DataGridViewAutoSizeColumnMode.AllCells);
            Width = column.Width;
        }
    }

    public class GridViewColumnCollection
    {
        readonly DataGridView grid;
        internal GridViewColumnCollection(DataGridView grid) { this.grid = grid; }
        public GridViewDataColumn this[string name] => new GridViewDataColumn(grid.Columns[name]);
        public int Count => grid.Columns.Count;
    }

    public class RadGridView : DataGridView
    {
        object dataSource;

        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate(this);
            Columns = new GridViewColumnCollection(this);
            BackgroundColor = SystemColors.ControlLightLight;
        }

        public RadRootElement RootElement { get; } = new RadRootElement();
        public GridViewTemplate MasterTemplate { get; }
        public new GridViewColumnCollection Columns { get; }
        /// <summary>
        /// These four are only stored in this stub; in Telerik they change how the grid looks and
        /// behaves.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool EnableHotTracking { get; set; }
        public bool AutoSizeRows { get; set; }
        public bool AutoScroll { get; set; }

        public new GridViewSelectionMode SelectionMode
        {
            get => base.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? GridViewSelectionMode.FullRowSelect : GridViewSelectionMode.CellSelect;
            set => base.SelectionMode = value == GridViewSelectionMode.FullRowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
        }

        /// <summary>Any IEnumerable; its rows are read when set.</summary>
        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Rows.Clear();
                base.Columns.Clear();
                // A DataTable is not IEnumerable, so here it leaves the grid empty, whereas
                // Telerik binds DataTables.
                if (!(value is IEnumerable source)) return;
                List<object> items = source.Cast<object>().ToList();
                Type type = items.Count > 0 ? items[0].GetType() : (value as IQueryable)?.ElementType ?? typeof(object);
                PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo property in properties)
                {
                    Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    DataGridViewColumn column = valueType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    column.Name = column.HeaderText = property.Name;
                    column.ValueType = valueType;
                    column.ReadOnly = !property.CanWrite;
                    base.Columns.Add(column);
                }
                foreach (object item in items)
                    Rows.Add(properties.Select(p => p.GetValue(item, null)).ToArray());
            }
        }

        public new GridViewRowInfo CurrentRow => base.CurrentRow == null ? null : GridViewRowInfo.Of(this, base.CurrentRow.Index);

        public new event GridViewCellEventHandler CellClick;

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            CellClick?.Invoke(this, new GridViewCellEventArgs(GridViewRowInfo.Of(this, e.RowIndex)));
        }
    }
}

namespace Telerik.WinControls.UI.Export
{
    public enum HiddenOption { ExportAlways }

    public enum SummariesOption { ExportAll }

    /// <summary>Writes the grid's header and rows, comma separated, to the given name plus FileExtension.</summary>
    public class ExportToCSV
    {
        readonly RadGridView grid;
        public ExportToCSV(RadGridView grid) { this.grid = grid; }
        public HiddenOption HiddenColumnOption { get; set; }
        public HiddenOption HiddenRowOption { get; set; }
        public SummariesOption SummariesExportOption { get; set; }
        public string FileExtension { get; set; } = "csv";

        public void RunExport(string fileName)
        {
            List<DataGridViewColumn> columns = ((DataGridView)grid).Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            using (StreamWriter writer = new StreamWriter(fileName + "." + FileExtension))
            {
                writer.WriteLine(string.Join(",", columns.Select(c => Field(c.HeaderText))));
                foreach (DataGridViewRow row in grid.Rows)
                    if (!row.IsNewRow)
                        writer.WriteLine(string.Join(",", columns.Select(c => Field(Convert.ToString(row.Cells[c.Index].Value)))));
            }
        }

        static string Field(string text) =>
            text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
    }
}
