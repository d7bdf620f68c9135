/*
 * Builds one 640×360 window that shows the library's controls side by side: a rounded key label, a
 * macro-name label, a macro list and a list of one macro's events. The only link between controls
 * is the SelectedIndexChanged handler, which copies the chosen item's Title and MacroID into the
 * name label. Application.Run blocks until the form is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace Example
{
    /// <summary>
    /// Opens one form with every control of the library: a macro list, the events of a macro,
    /// a key label and the label of the selected macro.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread to be a single-threaded apartment, and this attribute
        /// makes Main's thread one.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "Common controls", ClientSize = new Size(640, 360) };

            // With canDoubleClick set, a double-click on the selected row opens the in-place
            // rename box that ListBoxMacroNameTests exercises.
            ListBoxMacroName macros = new ListBoxMacroName
            {
                Location = new Point(10, 50),
                Size = new Size(200, 300),
                canDoubleClick = true,
                SelectedBackColor = Color.LightSteelBlue,
                VerticalScrollbar = true
            };
            // ListBoxMacroNameTests expects a white marker to be painted on rows with CheckImage
            // set, so Reload and Combo get one.
            macros.Items.Add(new ListBoxItem { Title = "Reload", MacroID = 1, CheckImage = true });
            macros.Items.Add(new ListBoxItem { Title = "Rapid fire", MacroID = 2 });
            macros.Items.Add(new ListBoxItem { Title = "Combo", MacroID = 3, CheckImage = true });
            macros.Items.Add(new ListBoxItem { Title = "Sprint", MacroID = 4 });

            // Each Num is shown padded to four digits by Format, so "1" appears as "0001". The
            // delay row has no Num, like the second row in ListBoxExTests, where no number is
            // drawn and the title is centred.
            ListBoxEx events = new ListBoxEx { Location = new Point(220, 50), Size = new Size(410, 300) };
            events.Items.Add(new ListBoxItem { EventType = 1, Num = "1", Title = "Key down A", Color = Color.DarkGreen, Iamge = SystemIcons.Information.ToBitmap() });
            events.Items.Add(new ListBoxItem { EventType = 2, Num = "2", Title = "Key up A", Color = Color.DarkRed });
            events.Items.Add(new ListBoxItem { EventType = 1, Num = "3", Title = "Key down B", Color = Color.DarkGreen });
            events.Items.Add(new ListBoxItem { EventType = 0, Title = "Delay 50 ms", Color = Color.Blue });

            LableKeyEx key = new LableKeyEx { Text = "Ctrl", TextAlign = ContentAlignment.MiddleCenter, Location = new Point(10, 5), Size = new Size(100, 40) };
            // It takes the current Width and Height, so it is called after Size is set. The test
            // shows that the corner point (0,0) then lies outside the region.
            key.SetWindowRegion(key.Width, key.Height);

            MacroNameLabel name = new MacroNameLabel { Location = new Point(220, 15), AutoSize = true };
            macros.SelectedIndexChanged += (sender, e) =>
            {
                // SelectedItem is null when no row is selected (SelectedIndex -1), and the label
                // then keeps its last text.
                ListBoxItem item = macros.SelectedItem as ListBoxItem;
                if (item == null)
                    return;
                name.Text = item.Title;
                name.MacroID = item.MacroID;
            };

            form.Controls.AddRange(new Control[] { key, name, macros, events });
            Application.Run(form);
        }
    }
}
