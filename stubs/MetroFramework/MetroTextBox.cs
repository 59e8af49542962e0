// Stand-in for the MetroFramework library: only the members ixvinix uses.
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroTextBox : TextBox
    {
    }
}
