using System;
using System.Windows.Forms;

namespace ixvinix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As on Windows, an exception in a handler shows its message and the program goes on.
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(new MainForm());
        }
    }
}
