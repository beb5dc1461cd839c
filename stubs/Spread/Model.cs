// Stand-in for the types around the commercial FarPoint Spread grid (no registry serves it):
// the enums, cell types and event types that the designer code and the handlers use.
using System;

namespace FarPoint.Win
{
    public enum ButtonTextAlign
    {
        TextLeftPictureRight,
        TextRightPictureLeft
    }
}

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle
    {
        A1,
        R1C1
    }

    public enum MergePolicy
    {
        None,
        Always,
        Restricted
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType
    {
    }

    /// <summary>A cell shown as a check box: its Value is true or false, its Text "True" or "False".</summary>
    public class CheckBoxCellType : ICellType
    {
        public ButtonTextAlign TextAlign { get; set; }
    }
}

namespace FarPoint.Win.Spread
{
    public enum SplitBoxPolicy
    {
        Always,
        AsNeeded,
        Never
    }

    public enum ScrollBarPolicy
    {
        Always,
        AsNeeded,
        Never
    }

    public enum CellHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    public enum CellVerticalAlignment
    {
        General,
        Top,
        Center,
        Bottom
    }

    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(int row, int column, bool columnHeader)
        {
            Row = row;
            Column = column;
            ColumnHeader = columnHeader;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public bool ColumnHeader { get; private set; }
    }
}
