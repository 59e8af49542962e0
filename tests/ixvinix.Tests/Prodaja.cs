using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ixvinix.Tests
{
    /// <summary>
    /// Sales through the receipt form as a cashier makes them: its fields filled and its buttons
    /// pressed. Message boxes the form shows are left to the caller's Dijalozi.
    /// </summary>
    public static class Prodaja
    {
        /// <summary>
        /// Shows the main window, syncs articles, cashiers, customers and agreed prices by
        /// "Sinhronizuj sve" and opens the receipt form by File > New.
        /// </summary>
        public static racuniFrm Otvori(MainForm f)
        {
            f.Show();
            using (new Dijalozi()) Glavna.Meni(f, "sinhronizujSveToolStripMenuItem");
            Glavna.Meni(f, "newToolStripMenuItem");
            return f.MdiChildren.OfType<racuniFrm>().Single();
        }

        public static void Prijava(racuniFrm f, string korisnik, string lozinka)
        {
            Okruzenje.Nadji<TextBox>(f, "korisnickoIme").Text = korisnik;
            Okruzenje.Nadji<TextBox>(f, "lozinka").Text = lozinka;
            Okruzenje.Nadji<Button>(f, "prijava").PerformClick();
        }

        /// <summary>
        /// Puts each article (found by code, bar code or name) with its quantity into the cart,
        /// pays in cash and issues the receipt, an advance one when avans, to the buyer whose name
        /// starts with kupac and referring to the receipt numbered referenca. Returns the new racuni
        /// id, or 0 when nothing was saved.
        /// </summary>
        public static long Izdaj(racuniFrm f, (string sifra, double kolicina)[] stavke, double gotovina, bool avans = false, string kupac = null, string referenca = "")
        {
            var k = Okruzenje.Nadji<ComboBox>(f, "kupac");
            k.SelectedIndex = kupac == null ? 0 : k.FindString(kupac);
            Okruzenje.Nadji<TextBox>(f, "referentni_racun").Text = referenca;
            foreach (var s in stavke)
            {
                Okruzenje.Nadji<TextBox>(f, "artikal").Text = s.sifra;
                Okruzenje.Nadji<TextBox>(f, "kolicina").Text = s.kolicina.ToString(CultureInfo.InvariantCulture);
                Okruzenje.Nadji<Button>(f, "dodaj").PerformClick();
            }
            Okruzenje.Nadji<TextBox>(f, "iznos_gotovina").Text = gotovina.ToString(CultureInfo.InvariantCulture);
            Okruzenje.Nadji<CheckBox>(f, "avansni").Checked = avans;
            long pre = PoslednjiRacun();
            Okruzenje.Nadji<Button>(f, "izdaj").PerformClick();
            long posle = PoslednjiRacun();
            return posle > pre ? posle : 0;
        }

        static long PoslednjiRacun() => Convert.ToInt64(Okruzenje.Vrednost("select ifnull(max(id), 0) from racuni"));
    }
}
