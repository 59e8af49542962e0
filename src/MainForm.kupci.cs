using System;
using ComponentFactory.Krypton.Toolkit;

namespace ixvinix
{
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Customers changed since Session.last_sync_pp, and the agreed prices of the same span,
        /// which also ask since that mark; the mark moves only when some customers came.
        /// </summary>
        private void sync_pp()
        {
            if (Session.check_net_connect)
            {
                statusOperacije.Text = "Sinhronizacija kupaca je započeta " + DateTime.Now.ToString("HH:mm:ss");
                string lastSyncPP = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int i = myVar.preuzmiPP(Session.last_sync_pp);
                sync_agreedprices();
                statusMreze.Text = "::: On line ::: ";
                statusOperacije.Text = "Sinhronizacija kupaca je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + Math.Max(i, 0).ToString() + " kupaca.";
                if (i > 0) Session.last_sync_pp = lastSyncPP;
            }
            else
            {
                statusMreze.Text = "::: Off line ::: ";
                statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
            }
        }

        private void pregledIydatihAvansnihRačunaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CheckMdiChildren(new avansni_racuni());
        }
    }
}
