/*
 * Exercises the advance invoices window end to end, using the program's real forms. Each test
 * opens the main window and logs a cashier in at the receipt form. It issues advance receipts
 * there, then opens the advance list from the menu and clicks its grids and buttons as a user
 * would. Outcomes are checked in the racuni and st_racuni rows through Okruzenje's query helpers,
 * and in the last fiscal request kept in the state file. Buttons that prompt are pressed inside
 * Dijalozi scopes, which answer the dialogs and collect the messages shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static ixvinix.Tests.Okruzenje;

namespace ixvinix.Tests
{
    /// <summary>
    /// Sharing the "program" collection keeps xUnit from running these tests in parallel with
    /// others in it. All of them reset and use the same database, the clipboard and static settings
    /// such as myClass.PrinterName.
    /// </summary>
    [Collection("program")]
    public class AvansniRacuniTests
    {
        // The main window with a cashier logged in at the receipt form.
        static MainForm Glavni(out racuniFrm kasa)
        {
            MainForm g;
            // Glavna.Otvori also calls NovaBaza, so each test starts on a fresh database. The
            // Dijalozi scope absorbs whatever the startup shows.
            using (new Dijalozi()) g = Glavna.Otvori();
            kasa = Prodaja.Otvori(g);
            Prodaja.Prijava(kasa, "test", "1234");
            return g;
        }

        /// <summary>
        /// Each code is sold at quantity 1, gotovina is the cash handed over, and the trailing true
        /// issues the sale as an advance. The returned id is what Broj, Racun and Klik take.
        /// </summary>
        static long Avans(racuniFrm kasa, double gotovina, params string[] sifre) =>
            Prodaja.Izdaj(kasa, sifre.Select(s => (s, 1.0)).ToArray(), gotovina, true);

        // A further advance on the same deal, paid by card: the receipt form issues only new deals, so
        // it is signed by the fiscal stand-in and saved by write_invoice with the earlier advance as
        // its reference, its one line in the cart table.
        static long Vezani(long refId, double kartica)
        {
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                // Emptying the cart before the insert keeps lines from earlier sales out of this
                // advance.
                new SQLiteCommand($"delete from {myClass.korpa()}; insert into {myClass.korpa()} (sifra, naziv, kolicina, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) " +
                    "values ('102', 'Сок од поморанџе 1л', 1, 150, 150, 20, 102, 1, 'Ђ', 'kom', 1)", conn).ExecuteNonQuery();
            }
            // invoiceType 4 with one card payment (paymentType 2) and one line labelled Ђ. The
            // amounts are passed as strings.
            var zahtev = new Invoice { cashier = "Test", invoiceType = 4, options = new Invoice.Options(),
                payment = new List<Invoice.Payment> { new Invoice.Payment { Amount = kartica.ToString(), paymentType = 2 } },
                items = new List<Invoice.Item> { new Invoice.Item { name = "Аванс", quantity = "1", unitPrice = kartica.ToString(), totalAmount = kartica.ToString(), labels = new[] { "Ђ" } } } };
            var myVar = new myClass();
            dynamic r = myVar.sendDataToSrvPOSTAsync(JsonConvert.SerializeObject(zahtev), myClass.path_api);
            // sdcDateTime is read as month, day, year and time, at offsets 0, 3, 6 and 11. So
            // MM/dd/yyyy HH:mm:ss becomes yyyy-MM-ddTHH:mm:ss+01:00.
            string t = r.sdcDateTime, iso = t.Substring(6, 4) + "-" + t.Substring(0, 2) + "-" + t.Substring(3, 2) + "T" + t.Substring(11, 8) + "+01:00";
            // The first timestamp keeps the month-day-year order, with dots and a T. kartica goes
            // into the card slot, and refId, passed last, ties this receipt to the earlier
            // advance. The result is the new racuni id.
            return myVar.write_invoice(null, (string)r.totalAmount, 0, kartica, 0, 0, 0, 0, 0, t.Replace('/', '.').Replace(' ', 'T') + "+01:00", iso, (string)r.invoiceNumber, "", r, 4, 0, refId);
        }

        // The advance invoices as the main window's menu opens them.
        static avansni_racuni Avansi(MainForm g)
        {
            Glavna.Meni(g, "pregledIydatihAvansnihRačunaToolStripMenuItem");
            // Single fails if the menu left no advance window open, or more than one.
            return g.MdiChildren.OfType<avansni_racuni>().Single();
        }

        static string Broj(long id) => Vrednost($"select invoiceNumber from racuni where id = {id}").ToString();

        /// <summary>
        /// The row is compared whole, so each column must match its type: ids and flags come back
        /// as long, amounts as double.
        /// </summary>
        static object[] Racun(long id) => Upit($"select invoiceType, transactionType, ukupno, _Cash, _Card, referentDocumentNumber, avans_id, ponistenje from racuni where id = {id}").Single();

        /// <summary>
        /// Finds the newest receipt on the basis that each insert gets a larger id.
        /// </summary>
        static long Poslednji() => (long)Vrednost("select max(id) from racuni");

        // The request the fiscal stand-in signed last.
        static JToken Zahtev() => JObject.Parse(System.IO.File.ReadAllText(Stanje))["fiscal"].Last["request"];

        static DataGridView Racuni(Form f) => Nadji<DataGridView>(f, "dgRacuni");

        static DataGridView Stavke(Form f) => Nadji<DataGridView>(f, "dgItems");

        static void Dugme(Form f, string ime) => Nadji<Button>(f, ime).PerformClick();

        // A mouse click on the receipt's row.
        static void Klik(Form f, long id, MouseButtons dugme = MouseButtons.Left)
        {
            var grid = Racuni(f);
            // The first cell holds the receipt id. Single fails if the receipt is missing from the
            // grid or shown twice.
            var red = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == id.ToString());
            // Moves the grid's current cell to the clicked row before the handler runs.
            grid.CurrentCell = red.Cells[1];
            // The protected OnCellClick and OnCellMouseClick are invoked through reflection, so
            // the form's own click handlers run without a real mouse.
            if (dugme == MouseButtons.Left)
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, red.Index) });
            else
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, red.Index, 5, 5, new MouseEventArgs(dugme, 1, 5, 5, 0)) });
        }

        // Every line's whole quantity typed into the editable quantity column.
        static void Kolicine(Form f)
        {
            // Setting __kolicina to the stored quantity selects each line in full for the refund
            // and training actions.
            foreach (DataGridViewRow red in Stavke(f).Rows) red.Cells["__kolicina"].Value = red.Cells["_kolicina_u_bazi"].Value;
        }

        [Fact]
        public void Lista_pretraga_stavke_i_kopiranje_broja()
        {
            using (var g = Glavni(out var kasa))
            {
                // An ordinary sale first, so the test can check that the list shows only advances.
                Prodaja.Izdaj(kasa, new[] { ("101", 1.0) }, 60);
                long a1 = Avans(kasa, 100, "102"), a2 = Avans(kasa, 50, "103");
                var f = Avansi(g);
                // Newest advance first, and the ordinary sale of 101 is absent.
                Assert.Equal(new[] { a2, a1 }, Racuni(f).Rows.Cast<DataGridViewRow>().Select(r => (long)r.Cells[0].Value));
                Nadji<TextBox>(f, "getBarCode").Text = Broj(a1);
                // Seeking by a1's invoice number narrows the grid to that one receipt.
                Dugme(f, "seek_btn");
                Assert.Single(Racuni(f).Rows);
                Klik(f, a1);
                Assert.Equal("Сок од поморанџе 1л", Stavke(f).Rows[0].Cells[2].Value);
                using (var d = new Dijalozi())
                {
                    // A right click copies the invoice number and reports it in one message.
                    Klik(f, a1, MouseButtons.Right);
                    Assert.Equal(new[] { "Kopirano: " + Broj(a1) }, d.Prikazani);
                }
                Assert.Equal(Broj(a1), Clipboard.GetText());
            }
        }

        [Fact]
        public void Kopija_avansa_a_kopija_ne_otvara_refundaciju()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Avans(kasa, 100, "102");
                var f = Avansi(g);
                Klik(f, a);
                // The copy needs a Yes to its prompt before makeCopy saves it.
                using (new Dijalozi("Yes")) Dugme(f, "copyInvoice");
                Dugme(f, "makeCopy");
                long k = Poslednji();
                // The copy is saved as type 2 with a total of 150 against the 100 paid in cash. It
                // references a1's number and carries avans_id 1.
                Assert.Equal(new object[] { 2L, 0L, 150.0, 100.0, 0.0, Broj(a), 1L, 0L }, Racun(k));

                Dugme(f, "odustani");
                Klik(f, k);
                Kolicine(f);
                Dugme(f, "storno_all_racun");
                // The hidden group box means the refund panel does not open for a copy.
                Assert.False(Nadji<Control>(f, "groupBox").Visible);
            }
        }

        // A buyer's advance of an article whose name has quotes, 2.5 of another, 100.50 in cash, on a
        // comma-decimal machine; its copy is saved though the printer is missing.
        [Fact]
        public void Kopija_kupcu_pod_zarezom_bez_stampaca()
        {
            using (var g = Glavni(out var kasa))
                Zarez(() =>
                {
                    Vrednost("update artikli set naziv_artikla = 'Сок \"Диван\" 1л' where sifra = '102'");
                    long a;
                    using (new Dijalozi()) a = Prodaja.Izdaj(kasa, new[] { ("102", 1.0), ("101", 2.5) }, 100.5, true, "КУПАЦ ПРВИ");
                    var f = Avansi(g);
                    Klik(f, a);
                    using (new Dijalozi("Yes")) Dugme(f, "copyInvoice");
                    string stampac = myClass.PrinterName;
                    myClass.PrinterName = "nema";
                    // The printer name is restored in finally, so a failed assertion cannot leave
                    // later tests without a printer. The failed print shows exactly one message.
                    try { using (var d = new Dijalozi()) { Dugme(f, "makeCopy"); Assert.Single(d.Prikazani); } } finally { myClass.PrinterName = stampac; }
                    // The total 277.5 is the sum of the line totals 140 and 137.5, while the cash
                    // stays 100.5.
                    Assert.Equal(new object[] { 2L, 0L, 277.5, 100.5, 0.0, Broj(a), 1L, 0L }, Racun(Poslednji()));
                    Assert.Equal(2.5, Vrednost($"select kolicina from st_racuni where id_racuna = {Poslednji()} and sifra = '101'"));
                    var z = Zahtev();
                    Assert.Equal("10:101010101", z["buyerId"].ToString());
                    Assert.Null(z["buyerCostCenterId"]);
                    // The quoted name survives serialization, and 2.5 and 137.5 are sent with a
                    // point even on a comma-decimal machine.
                    Assert.Equal(new[] { "Сок \"Диван\" 1л 1 140", "Хлеб бели 500г 2.5 137.5" }, z["items"].Select(i => $"{i["name"]} {i["quantity"]} {i["totalAmount"]}"));
                    Assert.Equal("100.5", z["payment"].Single()["Amount"].ToString());
                });
        }

        [Fact]
        public void Refundacija_sa_vezanim_avansima_a_mladji_racun_blokira()
        {
            using (var g = Glavni(out var kasa))
            {
                long a1 = Avans(kasa, 100, "102");
                long a2 = Vezani(a1, 50);
                var f = Avansi(g);
                Klik(f, a2);
                Kolicine(f);
                using (new Dijalozi("Yes")) Dugme(f, "storno_all_racun");
                // The list starts with its heading, then shows the advance chain from a1 to a2.
                Assert.Equal(new[] { "Vezani avansni računi", Broj(a1), Broj(a2) }, Nadji<ListBox>(f, "vezani_avansi").Items.Cast<string>());
                // The refund splits the way the chain was paid: a1's 100 in cash and a2's 50 by
                // card.
                Assert.Equal(new[] { "100", "50" }, new[] { "iznos_gotovina", "iznos_kartica" }.Select(n => Nadji<TextBox>(f, n).Text));
                using (var d = new Dijalozi("Yes"))
                {
                    Dugme(f, "storniraj");
                    Assert.Equal("Odštampati refundaciju računa?", d.Prikazani.Single());
                }
                // A refund is saved as type 4, transaction 1, with a total of 150 = 100 + 50,
                // referencing a2.
                Assert.Equal(new object[] { 4L, 1L, 150.0, 100.0, 50.0, Broj(a2), 1L, 0L }, Racun(Poslednji()));

                Klik(f, a1);
                using (var d = new Dijalozi())
                {
                    Dugme(f, "storno_all_racun");
                    // a1 is now referenced by a2, so its refund is refused.
                    Assert.Equal("Postoje reference na fiskalni račun. Operacija je otkazana!", d.Prikazani.Single());
                }
                // Only a1, a2 and the single refund exist.
                Assert.Equal(3L, Vrednost("select count(*) from racuni"));
            }
        }

        // Refunding an advance of two lines spreads the refund over their tax groups by each line's total.
        [Fact]
        public void Refundacija_avansa_od_dve_stavke()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Avans(kasa, 210, "101", "102");
                var f = Avansi(g);
                Klik(f, a);
                Kolicine(f);
                using (new Dijalozi("Yes")) Dugme(f, "storno_all_racun");
                using (new Dijalozi("Yes")) Dugme(f, "storniraj");
                // The two lines get 60 and 150, which add up to the 210 paid.
                Assert.Equal(new[] { "60", "150" }, Zahtev()["items"].Select(i => i["totalAmount"].ToString()));
            }
        }

        // The advance alone is refunded as a cancellation (answer No), then that refund is cancelled:
        // the rounding remainder of the tax groups goes onto the last one.
        [Fact]
        public void Ponistavanje_refundacije_avansa()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Prodaja.Izdaj(kasa, new[] { ("101", 2.5), ("102", 1.0), ("104", 3.0) }, 100, true);
                var f = Avansi(g);
                Klik(f, a);
                Kolicine(f);
                // Answering No takes the cancellation route, which ticks is_error.
                using (new Dijalozi("No")) Dugme(f, "storno_all_racun");
                Assert.True(Nadji<CheckBox>(f, "is_error").Checked);
                using (var d = new Dijalozi("Yes"))
                {
                    Dugme(f, "storniraj");
                    Assert.Equal("Poništiti fiskalni račun?", d.Prikazani.Single());
                }
                long r = Poslednji();
                // The cancelled advance's request is checked for this buyerId.
                Assert.Equal("10:100000009", Zahtev()["buyerId"].ToString());

                Klik(f, r);
                using (var d = new Dijalozi("Yes"))
                {
                    Dugme(f, "storno_all_racun");
                    // Picking the refund and answering Yes cancels the refund itself.
                    Assert.Equal("Fiskalni račun predstavlja refundaciju. Da li želite da uradite poništavanje refundacije?", d.Prikazani.Single());
                }
                // The 100 is split over three tax groups: 33.33 twice, and the remainder, 100 -
                // 66.66 = 33.34, on the last one.
                Assert.Equal(new[] { "33.33", "33.33", "33.34" }, Zahtev()["items"].Select(i => i["totalAmount"].ToString()));
                // The new row carries ponistenje 1 and references the refund's number.
                Assert.Equal(new object[] { 4L, 0L, 100.0, 100.0, 0.0, Broj(r), 1L, 1L }, Racun(Poslednji()));
                // The refund being cancelled is also flagged.
                Assert.Equal(1L, Racun(r)[7]);
            }
        }

        [Fact]
        public void Obuka_refundira_ceo_racun()
        {
            using (var g = Glavni(out var kasa))
            {
                long a = Avans(kasa, 100, "102");
                var f = Avansi(g);
                Klik(f, a);
                Kolicine(f);
                using (new Dijalozi("Yes")) Dugme(f, "TrainingButton");
                // A training refund is type 3, transaction 1, with no cash or card amounts.
                Assert.Equal(new object[] { 3L, 1L, 150.0, 0.0, 0.0, Broj(a), 1L, 0L }, Racun(Poslednji()));
            }
        }

        [Fact]
        public void Obuka_razlomljene_kolicine_pod_zarezom()
        {
            using (var g = Glavni(out var kasa))
                Zarez(() =>
                {
                    long a = Prodaja.Izdaj(kasa, new[] { ("101", 2.5) }, 150, true);
                    var f = Avansi(g);
                    Klik(f, a);
                    Kolicine(f);
                    using (new Dijalozi("Yes")) Dugme(f, "TrainingButton");
                    // The fractional 2.5 is saved as 2.5 under the comma-decimal culture, with the
                    // full 150.
                    Assert.Equal(new object[] { 2.5, 150.0 }, Upit($"select kolicina, ukupno from st_racuni where id_racuna = {Poslednji()}").Single());
                });
        }
    }
}
