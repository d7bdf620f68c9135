/*
 * Checks that ListBoxEx and ListBoxMacroName swallow WM_MOUSEWHEEL instead of raising MouseWheel.
 * Subclasses expose the protected WndProc, so a message can be passed straight in.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    public class MouseWheelTests
    {
        const int WM_MOUSEWHEEL = 0x020A;

        class WheelListBoxEx : ListBoxEx
        {
            public void Send(ref Message m) { WndProc(ref m); }
        }

        class WheelListBoxMacroName : ListBoxMacroName
        {
            public void Send(ref Message m) { WndProc(ref m); }
        }

        static bool RaisesMouseWheel(ListBox list, Action<Message> send)
        {
            bool raised = false;
            list.MouseWheel += (s, e) => raised = true;
            // Reading Handle creates the window if needed. 120 << 16 puts a wheel delta of 120,
            // one notch forward, in the high word of wParam.
            send(Message.Create(list.Handle, WM_MOUSEWHEEL, (IntPtr)(120 << 16), IntPtr.Zero));
            return raised;
        }

        [Fact]
        public void BothListsSwallowMouseWheel()
        {
            var ex = new WheelListBoxEx();
            var names = new WheelListBoxMacroName();
            // Both lists must see the message and raise no MouseWheel event.
            Assert.False(RaisesMouseWheel(ex, m => ex.Send(ref m)));
            Assert.False(RaisesMouseWheel(names, m => names.Send(ref m)));
        }
    }
}
