/*
 * Drives the receipt review window the way a cashier does: each test logs in, issues sales through
 * Prodaja, opens the review from the main menu, picks a receipt and presses its copy, refund or
 * training buttons. Results are read straight from the racuni, st_racuni and taxItems tables, and
 * printed copies from the PDF folder. The helpers share no state, but each relies on the order the
 * form expects: Izaberi before the action buttons, Kolicine before storno_all_racun, and
 * storno_all_racun before storniraj or obuka. Two of the tests run the form under a comma-decimal
 * culture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ixvinix.Tests.Okruzenje;

namespace ixvinix.Tests
{
    [Collection("program")]
    public class PregledRacunaTests
    {
        // The main window with a cashier logged in at the receipt form.
        static MainForm Glavni(out racuniFrm kasa)
        {
            // The start may show message boxes, so they are answered with OK.
            MainForm g;
            using (new Dijalozi()) g = Glavna.Otvori();
            kasa = Prodaja.Otvori(g);
            // This login is the one RacuniFrmTests shows to be a manager with id 1.
            Prodaja.Prijava(kasa, "test", "1234");
            return g;
        }

        static long Prodaj(racuniFrm kasa, bool avans = false)
        {
            // 101 × 2 costs 120 and 102 × 1 costs 150, so 270 in cash pays the receipt exactly
            // with no change.
            using (new Dijalozi()) return Prodaja.Izdaj(kasa, new[] { ("101", 2.0), ("102", 1.0) }, 270, avans);
        }

        // The receipt review as "Pregled računa" opens it.
        static pregled_racuna Pregled(MainForm g)
        {
            // The menu item with this name opens the review window as an MDI child, and Single
            // fails if none or two are open.
            Glavna.Meni(g, "printSetupToolStripMenuItem");
            return g.MdiChildren.OfType<pregled_racuna>().Single();
        }

        // A click on a receipt in the list.
        static void Izaberi(pregled_racuna p, long id)
        {
            var dg = Nadji<DataGridView>(p, "dgRacuni");
            // Column 0 holds the racuni id, so the row is found by id and not by its place in the
            // list.
            var red = dg.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells[0].Value) == id);
            dg.CurrentCell = red.Cells[1];
            // Setting CurrentCell does not raise CellClick, so the protected OnCellClick is called
            // by reflection to load the receipt's items as a real click would.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dg, new object[] { new DataGridViewCellEventArgs(1, red.Index) });
        }

        static void Trazi(pregled_racuna p, string tekst)
        {
            Nadji<TextBox>(p, "getBarCode").Text = tekst;
            // The search button filters the receipt list by the typed text.
            Dugme(p, "seek_btn");
        }

        // Quantities typed into the item grid's refund column, one per line.
        static void Kolicine(pregled_racuna p, params string[] kolicine)
        {
            var dg = Nadji<DataGridView>(p, "dgItems");
            // Line i gets kolicine[i], so the order follows the item grid, which for these sales
            // is 101 first, then 102.
            for (int i = 0; i < kolicine.Length; i++) dg.Rows[i].Cells["__kolicina"].Value = kolicine[i];
        }

        static void Dugme(Control f, string ime, params string[] odgovori)
        {
            // Queued answers go to the boxes in the order they open, and any box past the queue
            // gets OK.
            using (new Dijalozi(odgovori)) Nadji<Button>(f, ime).PerformClick();
        }

        static string Broj(long id) => Vrednost($"select invoiceNumber from racuni where id = {id}").ToString();

        static long Poslednji() => (long)Vrednost("select max(id) from racuni");

        static object[] Racun(long id) => Upit($"select invoiceType, transactionType, ukupno, referentDocumentNumber from racuni where id = {id}").Single();

        static readonly string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        // The text of the first receipt copy printed after pre.
        static string Kopija(string[] pre)
        {
            // Polls up to 150 times, 100 ms apart, about 15 seconds, looking only at PDFs that
            // were not in pre.
            for (int i = 0; i < 150; i++, System.Threading.Thread.Sleep(100))
                foreach (string f in Directory.GetFiles(pdf, "*.pdf").Except(pre))
                {
                    // pdftotext with "-" writes the text to standard output, and -layout keeps
                    // columns together so amounts stay beside their labels.
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + f + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string t = p.StandardOutput.ReadToEnd();
                    // Only a file whose text has the copy marker counts, so other new PDFs are
                    // skipped.
                    if (t.Contains("КОПИЈА")) return t;
                }
            // On timeout the empty text makes the caller's assertion fail instead of hanging.
            return "";
        }

        static string Zurnal(long id) => Vrednost($"select _invoice_text from racuni where id = {id}").ToString();

        /// <summary>
        /// Each line becomes code and quantity joined by a space, e.g. "101 2", sorted by code.
        /// </summary>
        static string[] Stavke(long id) => Upit($"select sifra, kolicina from st_racuni where id_racuna = {id} order by sifra").Select(x => string.Join(" ", x)).ToArray();

        [Fact]
        public void Racuni_poslednjeg_meseca_pretraga_i_stavke()
        {
            using (var g = Glavni(out var kasa))
            {
                // The second sale is an advance receipt; the list assertion below shows that it is
                // left out of the default list.
                long a = Prodaj(kasa), avans = Prodaj(kasa, true);
                var p = Pregled(g);
                var dg = Nadji<DataGridView>(p, "dgRacuni");
                Assert.Equal(new[] { a }, dg.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt64(r.Cells[0].Value)));

                Trazi(p, Broj(avans));
                // A search by number does find the advance receipt.
                Assert.Equal(new[] { avans }, dg.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt64(r.Cells[0].Value)));
                Trazi(p, Broj(a));
                Izaberi(p, a);
                Assert.Equal("Označen račun broj " + Broj(a), p.Controls.Find("statusStrip2", true).OfType<StatusStrip>().Single().Items["statusInfo"].Text);
                // The stored quantities of the chosen receipt fill the item grid in sale order.
                Assert.Equal(new[] { "2", "1" }, Nadji<DataGridView>(p, "dgItems").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["_kolicina_u_bazi"].Value.ToString()));

                // A receipt older than a month leaves the list.
                Upit($"update racuni set sdcDateTime = '2000-01-01T10:00:00+01:00' where id = {a}");
                // "odustani" reloads the list, and since the advance is also absent by default,
                // zero rows show that the month filter dropped receipt a.
                Dugme(p, "odustani");
                Assert.Equal(0, dg.Rows.Count);
            }
        }

        [Fact]
        public void Kopija_stampana_i_sacuvana()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                Izaberi(p, a);
                // "Yes" confirms the copy question, and only after that does makeCopy issue it.
                Dugme(p, "copyInvoice", "Yes");
                Dugme(p, "makeCopy");
                long k = Poslednji();
                // The copy row has invoiceType 2, transactionType 0, the same 270 total and the
                // original's number as its reference.
                Assert.Equal(new object[] { 2L, 0L, 270.0, Broj(a) }, Racun(k));
                Assert.Equal(Stavke(a), Stavke(k));
            }
        }

        [Fact]
        public void Kopija_razlomljene_kolicine_uz_decimalni_zarez()
        {
            using (var g = Glavni(out var kasa))
            {
                long a;
                // A quantity of 1.5 at 60 each gives a total of 90.
                using (new Dijalozi()) a = Prodaja.Izdaj(kasa, new[] { ("101", 1.5) }, 90);
                var p = Pregled(g);
                Izaberi(p, a);
                // Under the comma culture, a parse of "1.5" could misread the quantity, so the
                // copy is made inside Zarez.
                Zarez(() => { Dugme(p, "copyInvoice", "Yes"); Dugme(p, "makeCopy"); });
                long k = Poslednji();
                Assert.Equal(new object[] { 2L, 0L, 90.0, Broj(a) }, Racun(k));
                // The copy keeps the fractional quantity of the original line.
                Assert.Equal(new[] { "101 1.5" }, Stavke(k));
            }
        }

        [Fact]
        public void Kopija_racuna_placenog_virmanom_ili_mobilnim_novcem_stampa_povracaj()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                foreach (string placanje in new[] { "_Wire_Transfer", "_Mobile_Money" })
                {
                    // 100 in cash and 200 by another method on a total of 270.
                    Upit($"update racuni set _Cash = 100, _Wire_Transfer = 0, _Mobile_Money = 0, {placanje} = 200 where id = {a}");
                    // Search and selection are redone on each pass so the form reloads the
                    // payments just written.
                    Trazi(p, Broj(a));
                    Izaberi(p, a);
                    Dugme(p, "copyInvoice", "Yes");
                    // The PDFs already present are noted so Kopija reads only the one this copy
                    // prints.
                    var pre = Directory.GetFiles(pdf, "*.pdf");
                    Dugme(p, "makeCopy");
                    Assert.Matches(@"Повраћај:\s+30\.00", Kopija(pre));
                }
            }
        }

        [Fact]
        public void Kopija_kupcu_bez_isprave_navodnici_u_nazivu_i_bez_stampaca()
        {
            using (var g = Glavni(out var kasa))
            {
                long a;
                // The buyer is picked in the combo by the start of its name.
                using (new Dijalozi()) a = Prodaja.Izdaj(kasa, new[] { ("101", 2.0) }, 110, kupac: "КУПАЦ ПРВИ");
                // Quotes in an item name go into the stored receipt text without breaking it.
                Upit($"update st_racuni set naziv = 'Хлеб \"Бели\"' where id_racuna = {a}");
                var p = Pregled(g);
                Izaberi(p, a);
                Dugme(p, "copyInvoice", "Yes");
                string stampac = myClass.PrinterName;
                // An unknown printer name makes printing fail; the finally restores the setting
                // for the other tests.
                myClass.PrinterName = "nema";
                try { Dugme(p, "makeCopy"); }
                finally { myClass.PrinterName = stampac; }
                long k = Poslednji();
                // Even without a printer the copy is still saved.
                Assert.Equal(new object[] { 2L, 0L, 110.0, Broj(a) }, Racun(k));
                Assert.Contains("Хлеб \"Бели\"", Zurnal(k));
                Assert.Contains("ИД купца:", Zurnal(k));
                // A buyer without an optional field gets only the buyer ID line on the copy.
                Assert.DoesNotContain("Опционо поље купца", Zurnal(k));
            }
        }

        [Fact]
        public void Refundacija_upisanih_kolicina()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                Izaberi(p, a);
                // Only the first line (101) gets a quantity, 1 of the 2 sold.
                Kolicine(p, "1");
                Dugme(p, "storno_all_racun");
                // One 101 at 120 / 2 = 60 is the amount to refund.
                Assert.Equal("60", Nadji<TextBox>(p, "iznos_gotovina").Text);
                Dugme(p, "storniraj", "Yes");
                long r = Poslednji();
                // The refund row has transactionType 1, a total of 60 and the original's number as
                // its reference.
                Assert.Equal(new object[] { 0L, 1L, 60.0, Broj(a) }, Racun(r));
                Assert.Equal(new[] { "101 1" }, Stavke(r));
            }
        }

        [Fact]
        public void Refundacija_na_racunaru_sa_crticom_u_imenu()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                // The table name a computer named "PC-01" gives.
                typeof(pregled_racuna).GetField("serverName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, "tmp_PC-");
                Izaberi(p, a);
                Kolicine(p, "1");
                Dugme(p, "storno_all_racun");
                Dugme(p, "storniraj", "Yes");
                Assert.Equal(new object[] { 0L, 1L, 60.0, Broj(a) }, Racun(Poslednji()));
                // The temporary table is gone after the refund.
                Assert.Equal(0L, Vrednost("select count(*) from sqlite_master where name = 'tmp_PC-'"));
                // The form stays open after the refund.
                Assert.False(p.IsDisposed);
            }
        }

        [Fact]
        public void Refundacija_bez_kolicine_nista_a_kolicina_je_apsolutna_i_najvise_prodata()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                Izaberi(p, a);
                // With no quantity typed, storniraj saves nothing, so the last id is still the
                // sale.
                Dugme(p, "storno_all_racun");
                Dugme(p, "storniraj", "Yes");
                Assert.Equal(a, Poslednji());

                // The search is redone before the second attempt so the receipt is chosen again
                // from a fresh list.
                Trazi(p, Broj(a));
                Izaberi(p, a);
                // 5 on a line sold twice is capped at 2, and -1 counts as 1, so the refund returns
                // exactly what was sold.
                Kolicine(p, "5", "-1");
                Dugme(p, "storno_all_racun");
                Dugme(p, "storniraj", "Yes");
                long r = Poslednji();
                Assert.Equal(new[] { "101 2", "102 1" }, Stavke(r));

                // A copy of the refund stays a refund.
                Trazi(p, Broj(r));
                Izaberi(p, r);
                Dugme(p, "copyInvoice", "Yes");
                Dugme(p, "makeCopy");
                // A copy of refund r keeps transactionType 1 and refers to r.
                Assert.Equal(new object[] { 2L, 1L, 270.0, Broj(r) }, Racun(Poslednji()));
            }
        }

        [Fact]
        public void Refundacija_avansnog_racuna_ide_lancem()
        {
            using (var g = Glavni(out var kasa))
            {
                long avans = Prodaj(kasa, true);
                // The label of 101 stored in Latin letters.
                Upit($"update st_racuni set oznaka_stope = 'E' where id_racuna = {avans} and sifra = '101'");
                var p = Pregled(g);
                Trazi(p, Broj(avans));
                Izaberi(p, avans);
                Kolicine(p, "2", "1");
                Dugme(p, "storno_all_racun");
                Dugme(p, "storniraj", "Yes");
                // Refunding an advance saves the refund and then a copy of it, so the refund is
                // the row just before the last.
                long kopija = Poslednji(), r = kopija - 1;
                // invoiceType 4 matches the advance sale, now with transactionType 1, and the
                // reference is the advance's number.
                Assert.Equal(new object[] { 4L, 1L, 270.0, Broj(avans) }, Racun(r));
                // The Latin label comes back as Cyrillic, and the tax amounts equal those of the
                // original sale.
                Assert.Equal(new[] { "Ђ 25", "Е 10.91" }, Upit($"select label, amount from taxItems where id_racuna = {r} order by label").Select(x => string.Join(" ", x)));
                Assert.Contains("11: Аванс (Е)", Zurnal(r));
                // The refund joins the same advance chain as the receipt it refunds.
                Assert.Equal(Vrednost($"select avans_id from racuni where id = {avans}"), Vrednost($"select avans_id from racuni where id = {r}"));
                Assert.Equal(new object[] { 2L, 1L, 270.0, Broj(r) }, Racun(kopija));
            }
        }

        [Fact]
        public void Refundacija_lanca_avansa_posle_32767_racuna()
        {
            using (var g = Glavni(out var kasa))
            {
                // A shop past its 32767th receipt.
                Upit("insert into racuni (id) values (40000); delete from racuni where id = 40000");
                long prvi = Prodaj(kasa, true), drugi;
                // The second advance refers to the first by its number, making a chain of two.
                using (new Dijalozi()) drugi = Prodaja.Izdaj(kasa, new[] { ("101", 2.0), ("102", 1.0) }, 270, true, referenca: Broj(prvi));
                var p = Pregled(g);
                Trazi(p, Broj(drugi));
                Izaberi(p, drugi);
                Kolicine(p, "2", "1");
                Dugme(p, "storno_all_racun");
                Dugme(p, "storniraj", "Yes");
                // The refund of the later advance must still be saved and must refer to that
                // advance's number.
                Assert.Equal(new object[] { 4L, 1L, 270.0, Broj(drugi) }, Racun(Poslednji() - 1));
            }
        }

        [Fact]
        public void Obuka_stornira_ceo_racun()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaj(kasa);
                var p = Pregled(g);
                Izaberi(p, a);
                Kolicine(p, "1", "1");
                Dugme(p, "storno_all_racun");
                // The training button shows only after storno_all_racun.
                Assert.True(Nadji<Button>(p, "obuka").Visible);
                Dugme(p, "obuka", "Yes");
                long r = Poslednji();
                // Training always reverses the whole receipt, invoiceType 3 with the full 270,
                // even though the quantity typed for 101 was only 1.
                Assert.Equal(new object[] { 3L, 1L, 270.0, Broj(a) }, Racun(r));
                // Every line comes back with its sold quantity.
                Assert.Equal(Stavke(a), Stavke(r));
            }
        }

        [Fact]
        public void Obuka_bez_upisanih_kolicina_uz_decimalni_zarez()
        {
            using (var g = Glavni(out var kasa))
            {
                long a;
                // 1.5 × 60 + 150 = 240.
                using (new Dijalozi()) a = Prodaja.Izdaj(kasa, new[] { ("101", 1.5), ("102", 1.0) }, 240);
                var p = Pregled(g);
                Izaberi(p, a);
                Dugme(p, "storno_all_racun");
                // Under the comma culture, training with no typed quantities still copies the
                // stored quantities, including 1.5.
                Zarez(() => { Dugme(p, "obuka", "Yes"); });
                long r = Poslednji();
                Assert.Equal(new object[] { 3L, 1L, 240.0, Broj(a) }, Racun(r));
                Assert.Equal(new[] { "101 1.5", "102 1" }, Stavke(r));
            }
        }
    }
}
