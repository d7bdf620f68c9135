/*
 * Test helper that paints a control into an off-screen bitmap and inspects its pixels. Render
 * clears the bitmap to a background colour, then calls paint with a clip rectangle covering the
 * whole bitmap. Any scans a rectangle column by column and stops at the first match. The colour
 * tests use loose thresholds so that anti-aliased edges still count. Test parallelisation is
 * disabled for the assembly, so WinForms tests run one at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>
    /// Renders a control's OnPaint into a bitmap and looks for pixels in it.
    /// </summary>
    static class Pixels
    {
        public static Bitmap Render(Size size, Color background, Action<PaintEventArgs> paint)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(background);
                // The Graphics is disposed after paint returns, so paint must not keep it.
                paint(new PaintEventArgs(g, new Rectangle(Point.Empty, size)));
            }
            return bitmap;
        }

        /// <summary>
        /// The area must lie inside the bitmap, or GetPixel throws ArgumentOutOfRangeException. An
        /// empty area returns false.
        /// </summary>
        public static bool Any(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bitmap.GetPixel(x, y)))
                        return true;
            return false;
        }

        /// <summary>
        /// Each test needs one channel high and the others low. The 128 gray background fails all
        /// five, and White needs every channel above 240.
        /// </summary>
        public static bool Red(Color c) { return c.R > 150 && c.G < 100 && c.B < 100; }
        public static bool Green(Color c) { return c.G > 100 && c.R < 80 && c.B < 80; }
        public static bool Blue(Color c) { return c.B > 150 && c.R < 100 && c.G < 100; }
        public static bool White(Color c) { return c.R > 240 && c.G > 240 && c.B > 240; }
        public static bool Dark(Color c) { return c.R < 60 && c.G < 60 && c.B < 60; }
    }
}
