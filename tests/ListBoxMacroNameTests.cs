/*
 * Tests how ListBoxMacroName paints rows and renames an item in place. NewList puts three 50-pixel
 * rows into a 200×160 list on a form. EditRow turns on canDoubleClick, shows the form, selects a
 * row and double-clicks 10 pixels into it, which should place the private txtEdit box over that
 * row. The editor is read by reflection, and keys go through Control.OnKeyPress. This lets Enter,
 * Escape and rejected text be checked against the item's Title.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    public class ListBoxMacroNameTests
    {
        class TestListBoxMacroName : ListBoxMacroName
        {
            public void Paint(PaintEventArgs e) { OnPaint(e); }
            /// <summary>
            /// This simulates a left double-click (clicks = 2) at x 40 and the given y.
            /// </summary>
            public void DoubleClickAt(int y) { OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 40, y, 0)); }
            public TextBox Editor
            {
                // If txtEdit is renamed, GetField returns null and this getter throws a
                // NullReferenceException.
                get { return (TextBox)typeof(ListBoxMacroName).GetField("txtEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
            }
            /// <summary>
            /// Removing the editor from the list or hiding it both count as closed.
            /// </summary>
            public bool EditorShown { get { return Editor.Parent == this && Editor.Visible; } }
        }

        static TestListBoxMacroName NewList(Form form)
        {
            var list = new TestListBoxMacroName { Width = 200, Height = 160 };
            list.Items.Add(new ListBoxItem { Title = "Checked", CheckImage = true });
            list.Items.Add(new ListBoxItem { Title = "Selected" });
            list.Items.Add(new ListBoxItem { Title = "Plain" });
            form.Controls.Add(list);
            return list;
        }

        static TestListBoxMacroName EditRow(Form form, int index)
        {
            var list = NewList(form);
            list.canDoubleClick = true;
            // Control.Visible is false while the parent form is hidden, so without Show,
            // EditorShown could never become true.
            form.Show();
            list.SelectedIndex = index;
            // Rows are 50 pixels tall, so row 1 is hit at y 60.
            list.DoubleClickAt(index * 50 + 10);
            return list;
        }

        [Fact]
        public void PaintsMarkerSelectionAndTitleColours()
        {
            using (var form = new Form())
            {
                var list = NewList(form);
                list.SelectedIndex = 1;
                list.SelectedBackColor = Color.Blue;
                list.SelectedColor = Color.Red;
                // A mid-gray background lets both the white marker and a dark title be told apart
                // from the background.
                Color gray = Color.FromArgb(128, 128, 128);

                Bitmap shot = Pixels.Render(list.Size, gray, list.Paint);
                // Each rectangle covers x 10 to 28 of one row (y 4, 54, 104). Only the checked
                // row, which is not the selected one, has a white marker.
                Assert.True(Pixels.Any(shot, new Rectangle(10, 4, 18, 44), Pixels.White), "marker on checked row");
                Assert.False(Pixels.Any(shot, new Rectangle(10, 54, 18, 44), Pixels.White), "no marker on selected row");
                Assert.False(Pixels.Any(shot, new Rectangle(10, 104, 18, 44), Pixels.White), "no marker on plain row");
                // (5,60) lies in the selected row 1 and must be filled with SelectedBackColor.
                Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(5, 60).ToArgb());
                // The selected row's title uses SelectedColor, while other titles default to a
                // dark colour.
                Assert.True(Pixels.Any(shot, new Rectangle(30, 76, 80, 20), Pixels.Red), "selected title");
                Assert.True(Pixels.Any(shot, new Rectangle(30, 126, 80, 20), Pixels.Dark), "default title colour");

                // Setting TitleColor must turn the plain row's title green and leave no dark
                // pixels.
                list.TitleColor = Color.Green;
                shot = Pixels.Render(list.Size, gray, list.Paint);
                Assert.True(Pixels.Any(shot, new Rectangle(30, 126, 80, 20), Pixels.Green), "title colour");
                Assert.False(Pixels.Any(shot, new Rectangle(30, 126, 80, 20), Pixels.Dark), "no black title");
            }
        }

        [Fact]
        public void DoubleClickRenamesSelectedItemInPlace()
        {
            using (var form = new Form())
            {
                var list = EditRow(form, 1);

                TextBox editor = list.Editor;
                Assert.True(list.EditorShown);
                // The editor sits one pixel in from the left, at the top of row 1 (y 50).
                Assert.Equal(new Point(1, 50), editor.Location);
                Assert.Equal("Selected", editor.Text);

                // On Enter, surrounding spaces are trimmed before the text becomes the Title.
                editor.Text = "  Renamed  ";
                Press(editor, '\r');
                Assert.Equal("Renamed", ((ListBoxItem)list.Items[1]).Title);
                Assert.False(list.EditorShown);
            }
        }

        /// <summary>
        /// A 15-character title is refused, whitespace-only text is refused, and Escape (27)
        /// cancels. In every case the editor closes and the Title is unchanged.
        /// </summary>
        [Theory]
        [InlineData("fifteen chars!!", '\r')]
        [InlineData("   ", '\r')]
        [InlineData("Other", (char)27)]
        public void RejectedOrCancelledEditKeepsTitle(string text, char key)
        {
            using (var form = new Form())
            {
                var list = EditRow(form, 0);

                list.Editor.Text = text;
                Press(list.Editor, key);
                Assert.Equal("Checked", ((ListBoxItem)list.Items[0]).Title);
                Assert.False(list.EditorShown);
            }
        }

        [Fact]
        public void NoEditorWithoutCanDoubleClickOrSelection()
        {
            using (var form = new Form())
            {
                var list = NewList(form);
                form.Show();
                list.SelectedIndex = 0;
                // canDoubleClick is not set here, so no editor opens. After it is enabled, a list
                // with no selection still opens none.
                list.DoubleClickAt(10);
                Assert.False(list.EditorShown);

                list.canDoubleClick = true;
                list.SelectedIndex = -1;
                list.DoubleClickAt(10);
                Assert.False(list.EditorShown);
            }
        }

        static void Press(TextBox editor, char key)
        {
            // OnKeyPress is protected, so reflection is used to run the editor's KeyPress handling
            // without a real keystroke.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { new KeyPressEventArgs(key) });
        }
    }
}
