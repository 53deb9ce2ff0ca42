// Stand-in for the Klik entry-box control library, which no registry serves: a plain TextBox.
using System.Windows.Forms;

namespace Klik.Windows.Forms.v1.EntryLib
{
    public class ELEntryBox : TextBox
    {
    }
}
