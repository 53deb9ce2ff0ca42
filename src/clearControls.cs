/*
 * Recursively walks a control tree and blanks the Text of every ELEntryBox it finds at any depth.
 */
using System.Windows;
using System.Windows.Forms;
using Klik.Windows.Forms.v1.EntryLib;

namespace KarmandanManagerProject
{
    class clearControls
    {
        public void ClearTextBoxes(Control control)
        {
            foreach (Control c in control.Controls)
            {
                // The exact type comparison skips subclasses of ELEntryBox.
                if (c.GetType() == typeof(ELEntryBox))
                {
                    ((ELEntryBox)c).Text = string.Empty;
                }
                if (c.HasChildren)
                {
                    ClearTextBoxes(c);
                }
            }
        }
    }
}
