using System.Collections.Generic;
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
            var f = Pokreni();
            Okruzenje.NovaBaza();
            return f;
        }

        /// <summary>
        /// The main window started on the database as it is, its sync thread stopped.
        /// </summary>
        public static MainForm Pokreni()
        {
            var f = new MainForm();
            Zaustavi(f);
            return f;
        }

        public static Thread Nit(MainForm f) => (Thread)typeof(MainForm).GetField("sync_artThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        /// <summary>
        /// Lets the thread's first pass finish (it then sleeps sync_period seconds), so the abort
        /// never lands in the middle of a sync or of a status bar update.
        /// </summary>
        public static void Zaustavi(MainForm f)
        {
            var nit = Nit(f);
            if (nit == null) return;
            var sat = System.Diagnostics.Stopwatch.StartNew();
            for (int mirno = 0; mirno < 6 && sat.ElapsedMilliseconds < 15000; Thread.Sleep(50))
                mirno = (nit.ThreadState & ThreadState.WaitSleepJoin) != 0 ? mirno + 1 : 0;
            nit.Abort();
            nit.Join();
        }

        // Mono's Items.Find(ime, true) does not look into drop-down items, so the menus are walked here.
        public static ToolStripMenuItem Stavka(MainForm f, string ime) => Sve(f.MainMenuStrip.Items).Single(s => s.Name == ime);

        static IEnumerable<ToolStripMenuItem> Sve(ToolStripItemCollection stavke) =>
            stavke.OfType<ToolStripMenuItem>().SelectMany(s => new[] { s }.Concat(Sve(s.DropDownItems)));

        public static void Meni(MainForm f, string ime) => Stavka(f, ime).PerformClick();

        public static string Status(MainForm f, string ime) => f.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Find(ime, true)).Single().Text;
    }
}
