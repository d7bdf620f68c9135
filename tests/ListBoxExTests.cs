/*
 * Tests ListBoxEx owner drawing and its Format helper. Two rows are painted into a 400×100 bitmap,
 * and the test checks where the number, title and icon land in each 28-pixel row. It then checks
 * that a click sets isCheck. The theory checks that Format pads with zeros to four digits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    public class ListBoxExTests
    {
        class TestListBoxEx : ListBoxEx
        {
            public void Paint(PaintEventArgs e) { OnPaint(e); }
            public void Click() { OnClick(EventArgs.Empty); }
        }

        [Fact]
        public void PaintsNumberTitleAndIconOfEachRowAndClickSetsIsCheck()
        {
            // A solid lime 21×21 icon gives pixels that can be compared exactly.
            Bitmap icon = new Bitmap(21, 21);
            using (Graphics g = Graphics.FromImage(icon))
                g.Clear(Color.Lime);
            var list = new TestListBoxEx { Width = 400, Height = 100 };
            list.Items.Add(new ListBoxItem { EventType = 1, Num = "7", Title = "Down A", Color = Color.Red, Iamge = icon });
            list.Items.Add(new ListBoxItem { EventType = 0, Title = "Delay", Color = Color.Blue });

            Bitmap shot = Pixels.Render(list.Size, Color.White, list.Paint);

            Assert.True(Pixels.Any(shot, new Rectangle(5, 0, 40, 28), Pixels.Red), "number");
            Assert.True(Pixels.Any(shot, new Rectangle(105, 0, 60, 28), Pixels.Red), "title");
            // (70,10) must be the icon's lime. (70,24) is still white, so the icon ends before the
            // bottom of the 28-pixel row.
            Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(70, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), shot.GetPixel(70, 24).ToArgb());
            // The row without a Num must be blank from x 0 to 165, so neither a number nor a
            // left-placed title is drawn there.
            Assert.False(Pixels.Any(shot, new Rectangle(0, 28, 165, 28), c => !Pixels.White(c)), "row without number");
            // Its blue title must instead appear between x 170 and 220, near the middle of the
            // 400-pixel width.
            Assert.True(Pixels.Any(shot, new Rectangle(170, 28, 50, 28), Pixels.Blue), "centred title");

            Assert.False(list.isCheck);
            list.Click();
            Assert.True(list.isCheck);
        }

        /// <summary>
        /// Shorter numbers get leading zeros, e.g. "7" becomes "0007". A number longer than four
        /// digits, such as "12345", is kept whole.
        /// </summary>
        [Theory]
        [InlineData("7", "0007")]
        [InlineData("12", "0012")]
        [InlineData("123", "0123")]
        [InlineData("12345", "12345")]
        public void FormatPadsToFourDigits(string num, string expected)
        {
            Assert.Equal(expected, new ListBoxEx().Format(num));
        }
    }
}
