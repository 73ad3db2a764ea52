/*
 * Draws depth tables with horizontal volume bars. When m_eType is DEPTH, the non-null cells in
 * columns 0 and 3 are painted by hand: background, then text, then a bar whose width is the
 * value's share of m_dMaxAmount. Column 0 bars grow leftward in blue and column 3 bars grow
 * rightward in red. The owner must set m_dMaxAmount; while it is 0 the default painting is used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bcoin
{
    public class DepthDataGridView : DataGridView
    {
        /// <summary>
        /// Value that maps to a full-width bar; set it to the largest amount shown so that no bar
        /// overflows its cell.
        /// </summary>
        public double m_dMaxAmount = 0;
        public DataGridView_Content_Type m_eType;

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            if (DataGridView_Content_Type.DEPTH == m_eType)
            {
                if ((0 == e.ColumnIndex || 3 == e.ColumnIndex) && (null != e.Value))
                {
                    if (0 > e.RowIndex)
                    {
                        return;
                    }

                    if (0 == m_dMaxAmount)
                    {
                        return;
                    }
                    // Parsed with the current culture; text that is not numeric throws here,
                    // during painting.
                    Double dVal = Double.Parse(e.Value.ToString());

                    if (DataGridViewElementStates.Selected == (e.State & DataGridViewElementStates.Selected))
                    {
                        e.PaintBackground(e.ClipBounds, true);
                    }
                    else
                    {
                        e.PaintBackground(e.CellBounds, false);
                    }

                    if (0 == e.ColumnIndex)
                    {
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    e.PaintContent(e.CellBounds);

                    int iHeight = e.CellBounds.Height / 2;
                    int iX;
                    int iWidth;
                    Color c;
                    if (0 == e.ColumnIndex)
                    {
                        // Bars use the cell width minus 65 px, e.g. width 200 and half the maximum
                        // give 67 px, starting at X+78 and ending at X+145, which leaves 55 px on
                        // the right for the text.
                        iWidth = (int)((dVal / m_dMaxAmount) * (e.CellBounds.Width - 65));
                        iX = e.CellBounds.X + e.CellBounds.Width - 55 - iWidth;
                        c = Color.Blue;
                    }
                    else
                    {
                        iWidth = (int)((dVal / m_dMaxAmount) * (e.CellBounds.Width - 65));
                        iX = e.CellBounds.X + 55;
                        c = Color.Red;
                    }

                    using (SolidBrush brush = new SolidBrush(c))
                    {
                        e.Graphics.FillRectangle(brush, iX, e.CellBounds.Y + e.CellBounds.Height / 4, iWidth, iHeight);
                    }
                    // Marks the cell as painted so the grid's default painting does not draw over
                    // the bar.
                    e.Handled = true;
                }
            }
        }
    }
}
