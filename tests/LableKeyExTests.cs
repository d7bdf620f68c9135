/*
 * Checks LableKeyEx drawing: red outlines painted beneath the text, the exact bounds of a
 * DrawRoundRect path, and corners cut from the region by SetWindowRegion. Painting goes through a
 * subclass that exposes the protected OnPaint, and Pixels turns each paint into a bitmap.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    public class LableKeyExTests
    {
        /// <summary>
        /// OnPaint is protected, so this wrapper lets Pixels.Render call it with a bitmap's
        /// Graphics.
        /// </summary>
        class TestLableKeyEx : LableKeyEx
        {
            public void Paint(PaintEventArgs e) { OnPaint(e); }
        }

        [Fact]
        public void PaintsRedOutlinesUnderItsText()
        {
            var label = new TestLableKeyEx { Size = new Size(100, 40), ForeColor = Color.Blue };
            // Nothing is drawn in blue yet, so red at the left and right edges, halfway down at y
            // 20, can only come from the outlines.
            Bitmap outlines = Pixels.Render(label.Size, Color.White, label.Paint);
            Assert.True(Pixels.Red(outlines.GetPixel(0, 20)));
            Assert.True(Pixels.Red(outlines.GetPixel(99, 20)));

            // Block characters at a 30-pixel font cover most of the label in blue. A pixel that is
            // red in the first image and blue in this one proves the text was painted on top of
            // the outline.
            label.Text = "\u2588\u2588\u2588\u2588\u2588\u2588";
            label.Font = new Font(FontFamily.GenericSansSerif, 30, GraphicsUnit.Pixel);
            Bitmap withText = Pixels.Render(label.Size, Color.White, label.Paint);
            bool covered = false;
            for (int x = 0; x < 100; x++)
                for (int y = 0; y < 40; y++)
                    covered |= Pixels.Red(outlines.GetPixel(x, y)) && Pixels.Blue(withText.GetPixel(x, y));
            Assert.True(covered, "text drawn over the outlines");
        }

        [Fact]
        public void DrawRoundRectSpansToRightAndBottom()
        {
            // With x and y at 0, the bounds must end exactly at 99 and 39, within three decimal
            // places.
            RectangleF bounds = new LableKeyEx().DrawRoundRect(0, 0, 99, 39, 15).GetBounds();
            Assert.Equal(0, bounds.Left, 3);
            Assert.Equal(0, bounds.Top, 3);
            Assert.Equal(99, bounds.Right, 3);
            Assert.Equal(39, bounds.Bottom, 3);
        }

        [Fact]
        public void SetWindowRegionRoundsTheCorners()
        {
            var label = new LableKeyEx();
            label.SetWindowRegion(100, 40);
            // The corner (0,0) is cut away, while the centre (50,20) stays inside.
            Assert.False(label.Region.IsVisible(0, 0));
            Assert.True(label.Region.IsVisible(50, 20));
        }
    }
}
