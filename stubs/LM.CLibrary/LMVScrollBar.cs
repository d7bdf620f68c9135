// Stand-in for the outside control library LM.CLibrary, which can't be had here: a plain
// vertical scroll bar, enough for ListBoxMacroName's field to compile.
using System.Windows.Forms;

namespace LM.CLibrary.Controls
{
    public class LMVScrollBar : VScrollBar
    {
    }
}
