// Stand-in for the FpSpread control of the commercial FarPoint Spread grid (no registry serves
// it): paints the active sheet's headings, cells, row colours and check boxes (hidden and
// zero-width columns left out), scrolls when the rows overflow; a click makes its cell active and
// toggles an unlocked check box before MouseUp is raised; a double click raises CellDoubleClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public class SheetViewCollection : List<SheetView>
    {
        private readonly FpSpread owner;

        internal SheetViewCollection(FpSpread owner)
        {
            this.owner = owner;
        }

        public void AddRange(SheetView[] sheets)
        {
            foreach (SheetView sheet in sheets)
            {
                sheet.Owner = owner;
                Add(sheet);
            }
        }
    }

    public class FpSpread : Control, ISupportInitialize
    {
        /// <summary>
        /// Every row is drawn at this fixed height in this stub, whereas Spread sizes each row by
        /// its own Height.
        /// </summary>
        private const int RowHeight = 20;
        private const int HeaderHeight = 24;
        private readonly VScrollBar scrollBar = new VScrollBar();
        private float scaleX = 1f;

        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = true;
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(scrollBar);
        }

        public event CellClickEventHandler CellDoubleClick;

        public SheetViewCollection Sheets { get; private set; }
        public string About { get; set; }
        /// <summary>
        /// AllowUserZoom, AutoClipboard, TextTipDelay and the split box policies are only stored in
        /// this stub and change nothing, whereas in Spread they govern zooming, clipboard keys,
        /// text tips and split boxes.
        /// </summary>
        public bool AllowUserZoom { get; set; }
        public bool AutoClipboard { get; set; }
        public bool MoveActiveOnFocus { get; set; }
        public int TextTipDelay { get; set; }
        public SplitBoxPolicy ColumnSplitBoxPolicy { get; set; }
        public SplitBoxPolicy RowSplitBoxPolicy { get; set; }
        /// <summary>
        /// This stub has no horizontal scroll bar at all, and of the vertical policy only Never
        /// takes effect: the bar appears only when rows overflow, even with Always, unlike Spread.
        /// </summary>
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }

        /// <summary>
        /// ActiveSheet is always the first sheet in this stub and cannot be set, whereas in Spread
        /// it follows ActiveSheetIndex.
        /// </summary>
        public SheetView ActiveSheet
        {
            get { return Sheets[0]; }
        }

        public object DataSource
        {
            get { return ActiveSheet.DataSource; }
            set { ActiveSheet.DataSource = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        private int Top0
        {
            get { return ActiveSheet.ColumnHeader.Visible ? HeaderHeight : 0; }
        }

        /// <summary>The shown columns and their cells' bounds; a heading spans ColumnSpan columns.</summary>
        private IEnumerable<KeyValuePair<int, Rectangle>> VisibleColumns(int y, int height, bool heading = false)
        {
            int x = 0;
            for (int c = 0; c < ActiveSheet.ColumnCount; c++)
            {
                Column column = ActiveSheet.Columns[c];
                int width = (int)(column.Width * scaleX);
                if (!column.Visible || width <= 0)
                    continue;
                int last = heading ? Math.Min(ActiveSheet.ColumnCount, c + Math.Max(1, column.HeaderSpan)) - 1 : c;
                for (int spanned = c + 1; spanned <= last; spanned++)
                    if (ActiveSheet.Columns[spanned].Visible)
                        width += (int)(ActiveSheet.Columns[spanned].Width * scaleX);
                yield return new KeyValuePair<int, Rectangle>(c, new Rectangle(x, y, width, height));
                x += width;
                c = last;
            }
        }

        /// <summary>Column widths follow the form's automatic scaling, as the control's bounds do.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            scaleX *= factor.Width;
            base.ScaleControl(factor, specified);
        }

        protected override void ScaleCore(float dx, float dy)
        {
            scaleX *= dx;
            base.ScaleCore(dx, dy);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (Sheets.Count == 0)
                return;
            SheetView sheet = ActiveSheet;
            int visibleRows = Math.Max(1, (Height - Top0) / RowHeight);
            scrollBar.Visible = sheet.RowCount > visibleRows && VerticalScrollBarPolicy != ScrollBarPolicy.Never;
            scrollBar.Maximum = Math.Max(0, sheet.RowCount - 1);
            scrollBar.LargeChange = visibleRows;
            int first = scrollBar.Visible ? scrollBar.Value : 0;
            if (sheet.ColumnHeader.Visible)
            {
                foreach (KeyValuePair<int, Rectangle> cell in VisibleColumns(0, HeaderHeight, true))
                {
                    Column column = sheet.Columns[cell.Key];
                    g.FillRectangle(SystemBrushes.Control, cell.Value);
                    ControlPaint.DrawBorder3D(g, cell.Value, Border3DStyle.RaisedInner);
                    TextRenderer.DrawText(g, column.Label, column.HeaderFont ?? Font, cell.Value, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            for (int r = first; r < sheet.RowCount && (r - first) * RowHeight + Top0 < Height; r++)
            {
                Row row = sheet.Rows[r];
                foreach (KeyValuePair<int, Rectangle> cell in VisibleColumns(Top0 + (r - first) * RowHeight, RowHeight))
                {
                    Column column = sheet.Columns[cell.Key];
                    Color back = !row.BackColor.IsEmpty ? row.BackColor : !column.BackColor.IsEmpty ? column.BackColor : Color.White;
                    using (Brush brush = new SolidBrush(back))
                        g.FillRectangle(brush, cell.Value);
                    g.DrawRectangle(Pens.LightGray, cell.Value);
                    object value = sheet.Info(r, cell.Key).Value;
                    if (sheet.IsCheckBox(cell.Key))
                    {
                        Rectangle box = new Rectangle(cell.Value.X + (cell.Value.Width - 13) / 2, cell.Value.Y + (cell.Value.Height - 13) / 2, 13, 13);
                        ControlPaint.DrawCheckBox(g, box, true.Equals(value) ? ButtonState.Checked : ButtonState.Normal);
                    }
                    else
                    {
                        TextFormatFlags align = sheet.Cells[r, cell.Key].HorizontalAlignment == CellHorizontalAlignment.Center
                            ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                        TextRenderer.DrawText(g, SheetView.Format(value), Font, cell.Value, ForeColor,
                            align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    if (Focused && r == sheet.ActiveRowIndex && cell.Key == sheet.ActiveColumnIndex)
                        g.DrawRectangle(Pens.Black, cell.Value.X, cell.Value.Y, cell.Value.Width - 1, cell.Value.Height - 1);
                }
            }
        }

        /// <summary>The cell under a point: (row, column), row -1 for the headings, null for none.</summary>
        private int[] HitTest(Point point)
        {
            int row = point.Y < Top0 ? -1 : (point.Y - Top0) / RowHeight + (scrollBar.Visible ? scrollBar.Value : 0);
            if (row >= ActiveSheet.RowCount)
                return null;
            foreach (KeyValuePair<int, Rectangle> cell in VisibleColumns(0, Height))
                if (point.X >= cell.Value.Left && point.X < cell.Value.Right)
                    return new[] { row, cell.Key };
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int[] hit = HitTest(e.Location);
            if (hit != null && hit[0] >= 0)
            {
                SheetView sheet = ActiveSheet;
                sheet.SetActiveCell(hit[0], hit[1]);
                if (sheet.IsCheckBox(hit[1]) && !sheet.IsLocked(hit[0], hit[1]))
                    sheet.Info(hit[0], hit[1]).Value = !true.Equals(sheet.Info(hit[0], hit[1]).Value);
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int[] hit = HitTest(e.Location);
            if (hit != null && CellDoubleClick != null)
                CellDoubleClick(this, new CellClickEventArgs(hit[0], hit[1], hit[0] < 0));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - Math.Sign(e.Delta)));
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }
    }
}
