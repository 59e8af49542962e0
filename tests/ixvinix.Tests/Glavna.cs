using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ixvinix.Tests
{
    /// <summary>
    /// The main window as the program starts it, with its background sync stopped so a test
    /// drives each job itself.
    /// </summary>
    public static class Glavna
    {
        public static MainForm Otvori()
        {
            var f = new MainForm();
            var nit = (Thread)typeof(MainForm).GetField("sync_artThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            nit?.Abort();
            nit?.Join();
            Okruzenje.NovaBaza();
            return f;
        }

        public static ToolStripMenuItem Stavka(MainForm f, string ime) =>
            f.MainMenuStrip.Items.Find(ime, true).OfType<ToolStripMenuItem>().Single();

        public static void Meni(MainForm f, string ime) => Stavka(f, ime).PerformClick();

        public static string Status(MainForm f, string ime) => f.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Find(ime, true)).Single().Text;
    }
}
