// Stand-in for the sheet model of the commercial FarPoint Spread grid: rows, columns, cells by
// [row, col] or [row1, col1, row2, col2], column headings, the active cell and a DataTable source.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public class StyleDefault
    {
        public bool Resizable { get; set; }
        public MergePolicy MergePolicy { get; set; }
    }

    public class CellInfo
    {
        public object Value;
        public bool? Locked;
        public CellHorizontalAlignment? HorizontalAlignment;
        public IFormatProvider ParseFormatInfo;
    }

    public class Column
    {
        public Column()
        {
            Width = 60f;
            Visible = true;
            Label = "";
        }

        public float Width { get; set; }
        public string Label { get; set; }
        public bool Locked { get; set; }
        public bool Visible { get; set; }
        public bool Resizable { get; set; }
        public CellHorizontalAlignment HorizontalAlignment { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public ICellType CellType { get; set; }
        public Color BackColor { get; set; }
        public Font HeaderFont { get; set; }
        public int HeaderSpan { get; set; }
    }

    public class Row
    {
        internal readonly Dictionary<int, CellInfo> Cells = new Dictionary<int, CellInfo>();
        internal SheetView Sheet;

        public Color BackColor { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }

        public void Remove()
        {
            Sheet.RemoveRow(this);
        }
    }

    public class Columns
    {
        private readonly List<Column> list;

        internal Columns(List<Column> list)
        {
            this.list = list;
            Default = new StyleDefault();
        }

        public StyleDefault Default { get; private set; }
        public int Count { get { return list.Count; } }
        public Column this[int index] { get { return list[index]; } }
        public Column Get(int index) { return list[index]; }
    }

    public class Rows
    {
        private readonly List<Row> list;

        internal Rows(List<Row> list)
        {
            this.list = list;
            Default = new StyleDefault();
        }

        public StyleDefault Default { get; private set; }
        public int Count { get { return list.Count; } }
        public Row this[int index] { get { return list[index]; } }
        public Row Get(int index) { return list[index]; }
    }

    /// <summary>One cell or a block of cells: setting a property sets it on every cell, reading reads the first.</summary>
    public class Cell
    {
        private readonly SheetView sheet;
        private readonly int row1, column1, row2, column2;

        internal Cell(SheetView sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
        }

        public object Value
        {
            get { return sheet.Info(row1, column1).Value; }
            set { Each((info, c) => info.Value = value); }
        }

        public string Text
        {
            get { return SheetView.Format(Value); }
            set { Each((info, c) => info.Value = sheet.Parse(c, value)); }
        }

        public bool Locked
        {
            get { return sheet.IsLocked(row1, column1); }
            set { Each((info, c) => info.Locked = value); }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return sheet.Info(row1, column1).HorizontalAlignment ?? sheet.Columns[column1].HorizontalAlignment; }
            set { Each((info, c) => info.HorizontalAlignment = value); }
        }

        /// <summary>
        /// Setting this keeps the value only in this Cell object, and Cells builds a new one on
        /// every access, so the value is lost at once. In FarPoint Spread a cell's vertical
        /// alignment stays set.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public IFormatProvider ParseFormatInfo
        {
            get { return sheet.Info(row1, column1).ParseFormatInfo; }
            set { Each((info, c) => info.ParseFormatInfo = value); }
        }

        /// <summary>
        /// As with VerticalAlignment, a parse format string set here is lost with the Cell object,
        /// whereas FarPoint Spread keeps it on the cell.
        /// </summary>
        public string ParseFormatString { get; set; }

        private void Each(Action<CellInfo, int> action)
        {
            for (int r = row1; r <= row2; r++)
                for (int c = column1; c <= column2; c++)
                    action(sheet.Info(r, c), c);
            sheet.Changed();
        }
    }

    public class Cells
    {
        private readonly SheetView sheet;

        internal Cells(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Cell this[int row, int column] { get { return Get(row, column); } }
        public Cell this[int row1, int column1, int row2, int column2] { get { return new Cell(sheet, row1, column1, row2, column2); } }
        public Cell Get(int row, int column) { return new Cell(sheet, row, column, row, column); }
    }

    /// <summary>A heading cell: its text is the column's Label.</summary>
    public class HeaderCell
    {
        private readonly Column column;

        internal HeaderCell(Column column)
        {
            this.column = column;
        }

        public string Text { get { return column.Label; } set { column.Label = value; } }
        public Font Font { get { return column.HeaderFont; } set { column.HeaderFont = value; } }
        public int ColumnSpan { get { return column.HeaderSpan; } set { column.HeaderSpan = value; } }
        /// <summary>
        /// HeaderCells.Get returns a new HeaderCell each time, so a Locked value set here is lost.
        /// FarPoint Spread keeps a header cell's Locked setting.
        /// </summary>
        public bool Locked { get; set; }
    }

    public class HeaderCells
    {
        private readonly SheetView sheet;

        internal HeaderCells(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public HeaderCell Get(int row, int column) { return new HeaderCell(sheet.Columns[column]); }
    }

    public class Header
    {
        internal Header(SheetView sheet)
        {
            Visible = true;
            Cells = new HeaderCells(sheet);
            Columns = new Columns(new List<Column>());
            Rows = new Rows(new List<Row>());
        }

        public bool Visible { get; set; }
        public HeaderCells Cells { get; private set; }
        public Columns Columns { get; private set; }
        public Rows Rows { get; private set; }
    }

    public class SheetView : ISupportInitialize
    {
        private readonly List<Row> rows = new List<Row>();
        private readonly List<Column> columns = new List<Column>();
        private object dataSource;

        internal FpSpread Owner;

        public SheetView()
        {
            Reset();
        }

        public string SheetName { get; set; }
        public ReferenceStyle ReferenceStyle { get; set; }
        public Cells Cells { get; private set; }
        public Columns Columns { get; private set; }
        public Rows Rows { get; private set; }
        public Header ColumnHeader { get; private set; }
        public Header RowHeader { get; private set; }
        public int ActiveRowIndex { get; private set; }
        public int ActiveColumnIndex { get; private set; }

        public Row ActiveRow
        {
            get { return ActiveRowIndex < rows.Count ? rows[ActiveRowIndex] : null; }
        }

        public int RowCount
        {
            get { return rows.Count; }
            set
            {
                while (rows.Count > value)
                    rows.RemoveAt(rows.Count - 1);
                while (rows.Count < value)
                    rows.Add(new Row { Sheet = this });
                ClampActive();
            }
        }

        public int ColumnCount
        {
            get { return columns.Count; }
            set
            {
                while (columns.Count > value)
                    columns.RemoveAt(columns.Count - 1);
                while (columns.Count < value)
                    columns.Add(new Column());
                Changed();
            }
        }

        /// <summary>
        /// A DataTable fills the sheet: its column names become the headings, its rows the rows
        /// (row colours stay with the row positions).
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            // Only a DataTable fills the sheet here, and its values are copied once, so later
            // changes to the table do not show. FarPoint Spread also binds a DataSet or DataView
            // and follows changes to the bound data.
            set
            {
                dataSource = value;
                DataTable table = value as DataTable;
                if (table == null)
                {
                    foreach (Row row in rows)
                        row.Cells.Clear();
                    Changed();
                    return;
                }
                ColumnCount = table.Columns.Count;
                for (int c = 0; c < table.Columns.Count; c++)
                    columns[c].Label = table.Columns[c].ColumnName;
                RowCount = table.Rows.Count;
                foreach (Row row in rows)
                    row.Cells.Clear();
                for (int r = 0; r < table.Rows.Count; r++)
                    for (int c = 0; c < table.Columns.Count; c++)
                        Info(r, c).Value = table.Rows[r][c] == DBNull.Value ? null : table.Rows[r][c];
                Changed();
            }
        }

        public void Reset()
        {
            rows.Clear();
            columns.Clear();
            Cells = new Cells(this);
            Columns = new Columns(columns);
            Rows = new Rows(rows);
            ColumnHeader = new Header(this);
            RowHeader = new Header(this);
            RowCount = 1;
            ColumnCount = 1;
            ActiveRowIndex = 0;
            ActiveColumnIndex = 0;
        }

        public void SetActiveCell(int row, int column)
        {
            ActiveRowIndex = row;
            ActiveColumnIndex = column;
            ClampActive();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Changed();
        }

        internal CellInfo Info(int row, int column)
        {
            if (row < 0 || row >= rows.Count || column < 0 || column >= columns.Count)
                throw new ArgumentOutOfRangeException("row", "No cell at " + row + ", " + column);
            CellInfo info;
            if (!rows[row].Cells.TryGetValue(column, out info))
                rows[row].Cells[column] = info = new CellInfo();
            return info;
        }

        internal bool IsLocked(int row, int column)
        {
            return Info(row, column).Locked ?? columns[column].Locked;
        }

        internal bool IsCheckBox(int column)
        {
            return columns[column].CellType is CheckBoxCellType;
        }

        internal object Parse(int column, string text)
        {
            if (!IsCheckBox(column))
                return text;
            bool value;
            return bool.TryParse(text, out value) ? (object)value : null;
        }

        internal static string Format(object value)
        {
            return value == null ? "" : value.ToString();
        }

        internal void RemoveRow(Row row)
        {
            rows.Remove(row);
            ClampActive();
        }

        internal void Changed()
        {
            if (Owner != null)
                Owner.Invalidate();
        }

        private void ClampActive()
        {
            if (ActiveRowIndex >= rows.Count)
                ActiveRowIndex = Math.Max(0, rows.Count - 1);
            Changed();
        }
    }
}
