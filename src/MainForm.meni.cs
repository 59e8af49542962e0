/*
 * Menu click handlers for the main window. They start synchronization runs, open child windows
 * through CheckMdiChildren, run cashier reports and open web pages. Report and control-panel
 * actions check Session before doing anything.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Diagnostics;

namespace ixvinix;

public partial class MainForm : KryptonForm
{
    /// <summary>
    /// Puts a start time in the operation status, then calls myVar.sync_ppAll. A true result sets
    /// the network label to on-line and adds a finish time. A false result sets it to off-line and
    /// shows a message to check the connection.
    /// </summary>
    private void sync_ppAll()
    {
        statusOperacije.Text = "Sinhronizacija kupaca je započeta " + DateTime.Now.ToString("HH:mm:ss");
        bool result = myVar.sync_ppAll();
        if (result)
        {
            statusMreze.Text = "::: On line ::: ";
            statusOperacije.Text = "Sinhronizacija kupaca je zavrčena " + DateTime.Now.ToString("HH:mm:ss");
        }
        else
        {
            statusMreze.Text = "::: Off line ::: ";
            statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
        }
    }

    private void sinhronizacijaKasiraToolStripMenuItem_Click(object sender, EventArgs e)
    {
        sync_kasiri();
    }

    private void sinhronizacijaKupacaToolStripMenuItem_Click(object sender, EventArgs e)
    {
        sync_ppAll();
    }

    private void sinhronizujSveToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Runs the article, cashier and customer syncs and then sends invoices, one after another
        // in this order.
        sync_art();
        sync_kasiri();
        sync_pp();
        send_invoiceAsync();
    }

    private void printSetupToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Form pr = new pregled_racuna();
        this.CheckMdiChildren(pr);
    }

    private void presekStanjaToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The report runs only when Session holds a cashier id above zero; otherwise the click
        // does nothing.
        if (Session.id_kasira > 0)
        {
            myVar.presek_stanja();
        }
    }

    private void dnevniIzneštajToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (Session.id_kasira > 0)
        {
            // Creates the daily turnover report first, then syncs the daily reports.
            myVar.dnevni_promet();
            sync_dnevni_izvestaji();
        }
    }

    private void sinhronizacijaRačunaToolStripMenuItem_Click(object sender, EventArgs e)
    {
        send_invoiceAsync();
    }

    private void periodičniIzveštajToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Only managers open the periodic report window; for anyone else the click does nothing.
        if (Session.is_manager)
        {
            Form pririodicni = new periodicni();
            this.CheckMdiChildren(pririodicni);
        }
    }

    private void toolStripMenuItem3_Click(object sender, EventArgs e)
    {
        sync_dnevni_izvestaji();
    }

    private void toolStripMenuItem1_Click(object sender, EventArgs e)
    {
        sync_vta();
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Process.Start hands the address to the system's default handler.
        Process.Start("https://invoicing-app.example/");
    }

    private void pomoćToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Process.Start("https://support.invoicing-app.example/");
    }

    private void kontrolPanelToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The control panel uses the same manager check as the periodic report.
        if (Session.is_manager)
        {
            Form sistemTabla = new system_table();
            this.CheckMdiChildren(sistemTabla);
        }
    }

    private void toolStripMenuItem4_Click(object sender, EventArgs e)
    {
        sync_art_q();
    }
}
