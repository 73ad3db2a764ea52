/*
 * Checks that the depth grid paints a blue bar in column 0 and a red bar in column 3 only when its
 * max amount is positive. DrawBars builds a one-row grid, renders it offscreen to a bitmap, and
 * HasColor scans each cell's rectangle for the colour.
 */
using System.Drawing;
using Xunit;

namespace bcoin
{
    public class DepthDataGridViewTests
    {
        [Fact]
        public void DrawsBidAndAskBarsOnlyWithMaxAmount()
        {
            Assert.Equal(new[] { true, true }, DrawBars(2));
            Assert.Equal(new[] { false, false }, DrawBars(0));
        }

        // Whether column 0 shows blue and column 3 shows red.
        static bool[] DrawBars(double dMaxAmount)
        {
            // AllowUserToAddRows is false, so row 0 is the only row drawn.
            DepthDataGridView dgv = new DepthDataGridView { m_eType = DataGridView_Content_Type.DEPTH, m_dMaxAmount = dMaxAmount, ColumnCount = 4, AllowUserToAddRows = false, Size = new Size(500, 100) };
            dgv.Rows.Add("1.5", "3000", "3001", "2");
            Bitmap bmp = new Bitmap(dgv.Width, dgv.Height);
            dgv.DrawToBitmap(bmp, new Rectangle(Point.Empty, dgv.Size));
            return new[] { HasColor(bmp, dgv.GetCellDisplayRectangle(0, 0, false), Color.Blue), HasColor(bmp, dgv.GetCellDisplayRectangle(3, 0, false), Color.Red) };
        }

        static bool HasColor(Bitmap bmp, Rectangle rc, Color c)
        {
            for (int x = rc.Left; x < rc.Right; x++)
            {
                for (int y = rc.Top; y < rc.Bottom; y++)
                {
                    // This is an exact ARGB match, so a blended or shaded pixel does not count. An
                    // empty rectangle returns false.
                    if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
