/*
 * Checks reports and documents by driving the main window's menus and the review forms' buttons,
 * then reading what they leave behind. Each test opens its own main window on a fresh database,
 * sells through the receipt form, and disposes the window at the end. Printed output is found by
 * listing the PDF folder before an action and polling for new files. Each new file is converted to
 * text with pdftotext, and single lines are matched by their label and amount. Database rows, the
 * state file's invoice and e-invoice entries, and the log file are inspected as well.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ixvinix.Tests
{
    /// <summary>
    /// Reports and documents: X report, daily report, periodic report, control panel, delivery
    /// note and e-invoice, each from the program's own menus and buttons.
    /// </summary>
    [Collection("program")]
    public class IzvestajiTests
    {
        // The main window with the manager "test" logged in at the receipt form.
        static racuniFrm Kasa(MainForm f, string korisnik = "test", string lozinka = "1234")
        {
            var r = Prodaja.Otvori(f);
            Prodaja.Prijava(r, korisnik, lozinka);
            return r;
        }

        // A sale of 2 x 101 (goods, 120.00) and 1 x 105 (a service, 200.00), paid in cash.
        static long Prodaj(racuniFrm r) => Prodaja.Izdaj(r, new[] { ("101", 2.0), ("105", 1.0) }, 320);

        /// <summary>
        /// Folder in the user's profile where the printer queue writes its PDFs.
        /// </summary>
        static readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        // The PDFs the receipt printer's queue has written so far.
        static string[] Pdf() => Directory.GetFiles(folder, "*.pdf");

        // The text of a PDF written after pre whose text has naslov.
        static string Stampano(string naslov, string[] pre)
        {
            // Polls up to 150 times at 100 ms, about 15 s. On each pass it converts every PDF that
            // was not there before. It returns an empty string if none contains naslov, so the
            // assertions that follow then fail.
            for (int i = 0; i < 150; i++, Thread.Sleep(100))
                foreach (string pdf in Pdf().Except(pre))
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string tekst = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (tekst.Contains(naslov)) return tekst;
                }
            return "";
        }

        /// <summary>
        /// Label, any whitespace, then the amount matched literally, which fits pdftotext's column
        /// layout.
        /// </summary>
        static void Red(string tekst, string naziv, string iznos) => Assert.Matches(naziv + @"\s+" + Regex.Escape(iznos), tekst);

        static void Klik(DataGridView g, int red)
        {
            g.CurrentCell = g.Rows[red].Cells[1];
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new DataGridViewCellEventArgs(1, red) });
        }

        /// <summary>
        /// Returns null when a menu action opened no window, which the permission test relies on.
        /// </summary>
        static T Forma<T>(MainForm f) => f.MdiChildren.OfType<T>().SingleOrDefault();

        [Fact]
        public void Presek_stanja_po_placanju_i_stopi()
        {
            var f = Glavna.Otvori();
            var r = Kasa(f);
            Prodaj(r);
            // Typing 150 into the card field makes the next sale a card sale with no cash.
            Okruzenje.Nadji<TextBox>(r, "iznos_kartica").Text = "150";
            Prodaja.Izdaj(r, new[] { ("102", 1.0) }, 0);
            var pre = Pdf();
            Glavna.Meni(f, "presekStanjaToolStripMenuItem");
            string x = Stampano("PRESEK STANJA", pre);
            Red(x, "Gotovinsko plaćanje:", "320.00");
            Red(x, "Kartica:", "150.00");
            Red(x, "Stopa: Ђ - 20%", "58.33");
            Red(x, "Stopa: Е - 10%", "10.91");
            // 470 = 320 in cash + 150 by card.
            Red(x, "Ukupan promet:", "470.00");
            f.Dispose();
        }

        [Fact]
        public void Dnevni_izvestaj_upisan_odstampan_poslat()
        {
            var f = Glavna.Otvori();
            var r = Kasa(f);
            Prodaj(r);
            Prodaja.Izdaj(r, new[] { ("102", 1.0) }, 150);
            // The second sale refunded whole through the receipt review.
            Glavna.Meni(f, "printSetupToolStripMenuItem");
            var pr = Forma<pregled_racuna>(f);
            Klik(Okruzenje.Nadji<DataGridView>(pr, "dgRacuni"), 0);
            // Full quantities are selected before the whole receipt is refunded.
            foreach (DataGridViewRow red in Okruzenje.Nadji<DataGridView>(pr, "dgItems").Rows) red.Cells["__kolicina"].Value = red.Cells["_kolicina_u_bazi"].Value;
            Okruzenje.Nadji<Button>(pr, "storno_all_racun").PerformClick();
            using (new Dijalozi("Yes")) Okruzenje.Nadji<Button>(pr, "storniraj").PerformClick();
            var pre = Pdf();
            Glavna.Meni(f, "dnevniIzneštajToolStripMenuItem");
            var d = Okruzenje.Upit("select id_kasira, razduzenje, _Cash, _Card, _prometRobe, _prometUsluge, datum_sinhronizacije from dnevni_izvestaji").Single();
            // razduzenje and cash are 320, so the refunded 150 sale is left out. Goods make up 120
            // and services 200.
            Assert.Equal(new object[] { 1L, 320.0, 320.0, 0.0, 120.0, 200.0 }, d.Take(6).ToArray());
            Assert.IsType<string>(d[6]);
            // Sending the daily report records a "dnevni" entry in the state file.
            Assert.Contains(JObject.Parse(File.ReadAllText(Okruzenje.Stanje))["invoices"], i => (string)i["kind"] == "dnevni" && (double)i["body"]["razduzenje"] == 320);
            Red(Stampano("DNEVNI IZVEŠTAJ", pre), "Ukupan promet usluga:", "200.00");
            f.Dispose();
        }

        [Fact]
        public void Bez_kasira_nema_izvestaja_a_bez_menadzera_periodicnog_i_panela()
        {
            var f = Glavna.Otvori();
            // With nobody logged in, the daily report writes nothing.
            Glavna.Meni(f, "dnevniIzneštajToolStripMenuItem");
            Assert.Equal(0L, Okruzenje.Vrednost("select count(*) from dnevni_izvestaji"));
            // pera's login is then refused access to the periodic report and control panel forms.
            Kasa(f, "pera", "1111");
            Glavna.Meni(f, "periodičniIzveštajToolStripMenuItem");
            Glavna.Meni(f, "kontrolPanelToolStripMenuItem");
            Assert.Null(Forma<periodicni>(f));
            Assert.Null(Forma<system_table>(f));
            f.Dispose();
        }

        [Fact]
        public void Periodicni_roba_i_usluge()
        {
            var f = Glavna.Otvori();
            Prodaj(Kasa(f));
            Glavna.Meni(f, "periodičniIzveštajToolStripMenuItem");
            var pre = Pdf();
            Okruzenje.Nadji<Button>(Forma<periodicni>(f), "copyInvoice").PerformClick();
            string x = Stampano("PERIODIČNI IZVEŠTAJ", pre);
            Red(x, "Gotovinsko plaćanje:", "320.00");
            Red(x, "Ukupan promet roba:", "120.00");
            Red(x, "Ukupan promet usluga:", "200.00");
            f.Dispose();
        }

        [Fact]
        public void Kontrol_panel_podaci_stampaci_i_rupe_u_brojevima()
        {
            var f = Glavna.Otvori();
            var r = Kasa(f);
            long prvi = Prodaj(r);
            Prodaj(r);
            // The part of the invoice number after its 18th character is kept; its int value is
            // used below.
            string treci = Okruzenje.Vrednost("select invoiceNumber from racuni where id = " + Prodaj(r)).ToString().Substring(18);
            // A lost receipt: the second one is missing from the database.
            Okruzenje.Upit("delete from racuni where id = " + (prvi + 1));
            Glavna.Meni(f, "kontrolPanelToolStripMenuItem");
            var st = Forma<system_table>(f);
            Assert.Equal("Test prodavac d.o.o.", Okruzenje.Nadji<TextBox>(st, "nazivBox").Text);
            Assert.Contains(myClass.PrinterName, Okruzenje.Nadji<ComboBox>(st, "printerBox").Items.Cast<string>());
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
            // The log's current length is noted, so only lines written by the check are searched.
            int duzina = File.Exists(log) ? File.ReadAllText(log).Length : 0;
            using (new Dijalozi()) Okruzenje.Nadji<Button>(st, "button1").PerformClick();
            string novo = File.ReadAllText(log).Substring(duzina);
            // The check logs the third receipt together with the counter just before it, which now
            // has no row.
            Assert.Contains($"racun broj {treci} rb {int.Parse(treci) - 1}", novo);
            f.Dispose();
        }

        // A sale (an advance one from the advance invoices form), then E-faktura and Otpremnica
        // pressed in the review form; returns the messages shown and the delivery note printed.
        static (string[] poruke, string otpremnica) Dokumenti(bool kupac, bool avans = false)
        {
            var f = Glavna.Otvori();
            // Customer 1's agreed price for 101 is 55.
            Prodaja.Izdaj(Kasa(f), new[] { ("101", 2.0), ("105", 1.0) }, 310, avans, kupac ? "КУПАЦ ПРВИ" : null);
            Glavna.Meni(f, avans ? "pregledIydatihAvansnihRačunaToolStripMenuItem" : "printSetupToolStripMenuItem");
            Form pr = f.MdiChildren.Single(x => x is pregled_racuna || x is avansni_racuni);
            Klik(Okruzenje.Nadji<DataGridView>(pr, "dgRacuni"), 0);
            var pre = Pdf();
            using (var d = new Dijalozi())
            {
                Okruzenje.Nadji<Button>(pr, "makeEInvoice").PerformClick();
                Okruzenje.Nadji<Button>(pr, "napravi_otpremnicu").PerformClick();
                // The window is closed before the PDF is awaited, and polling for the delivery
                // note still finds it.
                f.Dispose();
                return (d.Prikazani.ToArray(), Stampano("OTPREMNICA", pre));
            }
        }

        static JToken EFaktura() => JObject.Parse(File.ReadAllText(Okruzenje.Stanje))["einvoices"].Last;

        [Fact]
        public void E_faktura_i_otpremnica_bez_cena()
        {
            var (poruke, x) = Dokumenti(true);
            Assert.Equal("E-faktura je poslata, broj " + EFaktura()["InvoiceId"], poruke.Single());
            Assert.Equal(new object[] { "101010101", 310m }, new object[] { (string)EFaktura()["buyer"], (decimal)EFaktura()["payable"] });
            Assert.Contains(Okruzenje.Vrednost("select invoiceNumber from racuni").ToString(), x);
            Assert.Contains("КУПАЦ ПРВИ ДОО", x);
            Assert.Matches(@"Хлеб бели 500г\s+2\s+kom", x);
            Assert.Matches(@"Достава\s+1\s+usl", x);
            // None of the prices or totals appear on the delivery note.
            Assert.DoesNotMatch(@"\b(55|110|200|310)[.,]00\b", x);
        }

        [Fact]
        public void Avansni_e_faktura_i_otpremnica()
        {
            var (poruke, x) = Dokumenti(true, true);
            Assert.Equal("E-faktura je poslata, broj " + EFaktura()["InvoiceId"], poruke.Single());
            Assert.Matches(@"Достава\s+1\s+usl", x);
        }

        [Fact]
        public void E_faktura_bez_kupca_odbijena()
        {
            // Without a buyer the e-invoice is refused, and the refusal reason is shown.
            Assert.Equal("E-faktura nije poslata: Missing cac:AccountingCustomerParty", Dokumenti(false).poruke.Single());
        }
    }
}
