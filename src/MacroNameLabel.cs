/*
 * A Label that carries two public integers, MacroID and PowerType, which callers keep alongside
 * the displayed text.
 */
using System.Windows.Forms;

namespace Common
{
    public class MacroNameLabel : Label
    {
        public int MacroID;
        public int PowerType;

        public MacroNameLabel()
            : base()
        {
        }
    }
}
