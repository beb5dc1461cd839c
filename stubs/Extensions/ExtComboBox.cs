// Stand-in for ExtComboBox of the maker's control library TRE.Extensions: a combo box bound to a
// DataTable. A row shows as its column 0 (the code); the drop-down lists Cols columns at ColWidth;
// SelectedValue is the ValueMember column, else column 1. Binding raises no selection event and
// keeps the text in the box on its row; assigning Text selects the row with that code (raising
// SelectedIndexChanged when the selection moves); with IsMatchRequired, typed text that matches no
// row does not stand.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TRE.Extensions
{
    public enum DataSourceView
    {
        None,
        DataTable
    }

    public class ExtComboBox : ComboBox
    {
        private DataTable table;
        private bool quiet;
        private Color normalBackColor;
        private Color normalForeColor;

        public ExtComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            Cols = 1;
            ColWidth = new int[0];
        }

        public int Cols { get; set; }
        public int[] ColWidth { get; set; }
        public string DataListDelimiter { get; set; }
        public DataSourceView DataType { get; set; }
        public bool HighlightAfterChanged { get; set; }
        public Color HighlightBackColor { get; set; }
        public Color HighlightForeColor { get; set; }
        public bool HighlightOnFocus { get; set; }
        public bool IsMatchRequired { get; set; }
        public bool NextFocusOnPressEnter { get; set; }
        public Color SelectionBackColor { get; set; }
        public new string DisplayMember { get; set; }
        public new string ValueMember { get; set; }

        public int Rows
        {
            get { return MaxDropDownItems; }
            set { MaxDropDownItems = value; }
        }

        public new object DataSource
        {
            get { return table; }
            set
            {
                string text = base.Text;
                quiet = true;
                try
                {
                    table = value as DataTable;
                    Items.Clear();
                    if (table != null)
                        foreach (DataRow row in table.Rows)
                            Items.Add(new Item(row));
                    SelectCode(text);
                }
                finally
                {
                    quiet = false;
                }
            }
        }

        public new object SelectedValue
        {
            get
            {
                if (SelectedIndex < 0 || table == null)
                    return null;
                DataRow row = ((Item)Items[SelectedIndex]).Row;
                return string.IsNullOrEmpty(ValueMember) ? row[Math.Min(1, table.Columns.Count - 1)] : row[ValueMember];
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { SelectCode(value ?? ""); }
        }

        private void SelectCode(string code)
        {
            int index = IndexOfCode(code);
            if (index >= 0)
            {
                SelectedIndex = index;
                return;
            }
            bool wasQuiet = quiet;
            quiet = true;
            SelectedIndex = -1;
            base.Text = code;
            quiet = wasQuiet;
        }

        private int IndexOfCode(string code)
        {
            code = code.Trim();
            for (int i = 0; i < Items.Count; i++)
                if (code != "" && Items[i].ToString().Trim() == code)
                    return i;
            return -1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (quiet)
                return;
            base.OnSelectedIndexChanged(e);
            if (HighlightAfterChanged && Focused)
                SelectAll();
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (IsMatchRequired && base.Text.Trim() != "")
            {
                int index = IndexOfCode(base.Text);
                if (index >= 0)
                    SelectedIndex = index;
                else
                    base.Text = SelectedIndex >= 0 ? Items[SelectedIndex].ToString() : "";
            }
            base.OnValidating(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (NextFocusOnPressEnter && e.KeyCode == Keys.Enter && FindForm() != null)
                FindForm().SelectNextControl(this, true, true, true, true);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (HighlightOnFocus)
            {
                normalBackColor = BackColor;
                normalForeColor = ForeColor;
                BackColor = HighlightBackColor;
                ForeColor = HighlightForeColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (HighlightOnFocus)
            {
                BackColor = normalBackColor;
                ForeColor = normalForeColor;
            }
            base.OnLeave(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            int width = 0;
            for (int i = 0; i < Cols; i++)
                width += ColumnWidth(i);
            DropDownWidth = Math.Max(Width, width + SystemInformation.VerticalScrollBarWidth);
            base.OnDropDown(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? SelectionBackColor : SystemColors.Window))
                e.Graphics.FillRectangle(back, e.Bounds);
            if (e.Index < 0)
                return;
            DataRow row = ((Item)Items[e.Index]).Row;
            int x = e.Bounds.X;
            for (int i = 0; i < Cols && i < row.Table.Columns.Count; i++)
            {
                int width = ColumnWidth(i);
                if (width <= 0)
                    continue;
                Rectangle cell = new Rectangle(x, e.Bounds.Y, width, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, row[i].ToString(), Font, cell, selected ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                x += width;
            }
        }

        private int ColumnWidth(int column)
        {
            return column < ColWidth.Length ? ColWidth[column] : 60;
        }

        private class Item
        {
            public readonly DataRow Row;

            public Item(DataRow row)
            {
                Row = row;
            }

            public override string ToString()
            {
                return Row[0].ToString();
            }
        }
    }
}
