/*
 * Tests the receipt form itself: login, ordinary and advance sales, a final sale that refers to an
 * advance, and sales that must save nothing. Each test opens the main window and the receipt form
 * through Prodaja, logs in, and issues sales whose results are read from the database, from the
 * PDF folder, or from the JSON state file where the local server records every signed request.
 * Dijalozi answers the message boxes and keeps their texts so tests can check which messages
 * appeared and in what order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static ixvinix.Tests.Okruzenje;

namespace ixvinix.Tests
{
    [Collection("program")]
    public class RacuniFrmTests
    {
        static MainForm Glavni(out racuniFrm r)
        {
            MainForm f;
            using (new Dijalozi()) f = Glavna.Otvori();
            r = Prodaja.Otvori(f);
            return f;
        }

        [Fact]
        public void Prijava_samo_dozvoljenog_kasira_sa_tacnom_lozinkom()
        {
            using (Glavni(out var r))
            using (var d = new Dijalozi())
            {
                // A wrong password and a known user who is not allowed to log in both give the
                // same message.
                Prodaja.Prijava(r, "test", "9999");
                Prodaja.Prijava(r, "mika", "2222");
                Assert.Equal(new[] { "Pogrešno korisničko ime ili lozinka.", "Pogrešno korisničko ime ili lozinka." }, d.Prikazani);
                Assert.Equal(0, Session.id_kasira);
                // The sales panel stays hidden until a login succeeds.
                Assert.False(Nadji<Panel>(r, "prodajaPanel").Visible);

                Prodaja.Prijava(r, "test", "1234");
                Assert.Equal(1, Session.id_kasira);
                Assert.True(Session.is_manager);
                Assert.True(Nadji<Panel>(r, "prodajaPanel").Visible);
            }
        }

        [Fact]
        public void Prodaja_potpisana_stampana_sacuvana()
        {
            string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Only PDFs written after this moment count as printed by this test.
            DateTime pocetak = DateTime.Now;
            using (Glavni(out var r))
            {
                Prodaja.Prijava(r, "test", "1234");
                // The second article is found by its name instead of its code.
                long id = Prodaja.Izdaj(r, new[] { ("101", 2.0), ("поморанџе", 1.0) }, 500);

                // No buyer; 500 handed over, 230 given back, 270 kept.
                Assert.Equal(new object[] { 0L, 0L, 270.0, 270.0, 1L, 0L, 0L },
                    Upit($"select invoiceType, transactionType, ukupno, _Cash, id_kasira, avans_id, idPP from racuni where id = {id}").Single());
                // The stored receipt text shows the change.
                Assert.Contains("Повраћај:", Vrednost($"select _invoice_text from racuni where id = {id}").ToString());
                // 101 at 60 each gives 120, and 102 gives 150, each with its own tax label.
                Assert.Equal(new[] { "101 2 Е 120", "102 1 Ђ 150" },
                    Upit($"select sifra, kolicina, oznaka_stope, ukupno from st_racuni where id_racuna = {id} order by sifra").Select(x => string.Join(" ", x)));
                Assert.Equal(new[] { "Ђ 25", "Е 10.91" },
                    Upit($"select label, amount from taxItems where id_racuna = {id} order by label").Select(x => string.Join(" ", x)));
                // After the sale, both the cart table and its grid are empty.
                Assert.Equal(0L, Vrednost("select count(*) from " + myClass.korpa()));
                Assert.Equal(0, Nadji<DataGridView>(r, "dgKorpa").Rows.Count);

                // Buyer 1 pays its agreed price 55 for 101, and its PIB is on the receipt.
                id = Prodaja.Izdaj(r, new[] { ("101", 2.0) }, 110, kupac: "КУПАЦ ПРВИ");
                // The agreed price makes two 101s cost 110 instead of 120, and the row is tied to
                // buyer 1.
                Assert.Equal(new object[] { 110.0, 1L }, Upit($"select ukupno, idPP from racuni where id = {id}").Single());
                Assert.Contains("10:101010101", Vrednost($"select _invoice_text from racuni where id = {id}").ToString());
            }
            // Waits up to 60 × 500 ms, 30 seconds, for the printer output to appear.
            for (int i = 0; i < 60 && !Directory.GetFiles(pdf, "*.pdf").Any(x => File.GetLastWriteTime(x) >= pocetak); i++) Thread.Sleep(500);
            Assert.Contains(Directory.GetFiles(pdf, "*.pdf"), x => File.GetLastWriteTime(x) >= pocetak);
        }

        [Fact]
        public void Avansna_prodaja()
        {
            using (Glavni(out var r))
            {
                Prodaja.Prijava(r, "pera", "1111");
                Assert.False(Session.is_manager);
                // The first article is found by its bar code.
                long id = Prodaja.Izdaj(r, new[] { ("8600000001038", 1.0), ("105", 1.0) }, 320, avans: true);

                // An advance by a non-manager records the cash in _CashDat, cashier 2 and a new
                // avans_id.
                Assert.Equal(new object[] { 4L, 320.0, 320.0, 2L, 1L },
                    Upit($"select invoiceType, ukupno, _CashDat, id_kasira, avans_id > 0 from racuni where id = {id}").Single());
            }
        }

        // The requests the fiscal stand-in signed, their times as sent.
        static JArray Potpisani() => (JArray)JsonConvert.DeserializeObject<JObject>(File.ReadAllText(Stanje), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })["fiscal"];

        // A final sale refers to the advance by its number: the request carries the advance's number and
        // time, the row its avans_id. A number not in racuni is refused before anything is sent.
        [Fact]
        public void Konacni_racun_posle_avansa_nosi_referencu()
        {
            using (Glavni(out var r))
            using (var d = new Dijalozi())
            {
                Prodaja.Prijava(r, "test", "1234");
                long a = Prodaja.Izdaj(r, new[] { ("102", 1.0) }, 150, avans: true);
                // The number of signed requests so far is saved so the refusal can be shown to
                // send nothing.
                int poslato = Potpisani().Count();
                Assert.Equal(0, Prodaja.Izdaj(r, new[] { ("102", 1.0) }, 150, referenca: "NEMA-1"));
                Assert.Equal("Račun NEMA-1 ne postoji. Račun nije izdat.", d.Prikazani.Single());
                Assert.Equal(poslato, Potpisani().Count());

                var avans = Upit($"select invoiceNumber, sdcDateTime, avans_id from racuni where id = {a}").Single();
                // An empty cart is accepted when the receipt refers to an advance.
                long id = Prodaja.Izdaj(r, new (string, double)[0], 150, referenca: avans[0].ToString());
                Assert.Equal(new object[] { 0L, avans[0], avans[2] }, Upit($"select invoiceType, referentDocumentNumber, avans_id from racuni where id = {id}").Single());
                var zahtev = Potpisani().Last["request"];
                // DateParseHandling.None keeps the request time as text, so it is compared as sent
                // with sdcDateTime.
                Assert.Equal(new[] { avans[0], avans[1] }, new object[] { (string)zahtev["referentDocumentNumber"], (string)zahtev["referentDocumentDT"] });
            }
        }

        [Fact]
        public void Prazna_korpa_ili_nepotpisan_racun_ne_cuva_nista()
        {
            // The endpoint is saved so the finally can restore it for the other tests.
            string api = myClass.path_api;
            using (Glavni(out var r))
            using (var d = new Dijalozi())
            {
                Prodaja.Prijava(r, "test", "1234");
                // An empty cart without a reference saves nothing.
                Assert.Equal(0, Prodaja.Izdaj(r, new (string, double)[0], 100));
                try
                {
                    // Requests sent to this address fail, so the receipt never gets a signature.
                    myClass.path_api = "http://127.0.0.1:9/api/v3/invoices";
                    Assert.Equal(0, Prodaja.Izdaj(r, new[] { ("101", 1.0) }, 100));
                }
                finally { myClass.path_api = api; }
                // Both refusals show their messages in order.
                Assert.Equal(new[] { "Korpa je prazna.", "Fiskalni servis nije potpisao račun. Račun nije izdat ni sačuvan." }, d.Prikazani);
                Assert.Equal(0L, Vrednost("select count(*) from racuni"));
                // After a failed signing the cart keeps its line, so the sale can be sent again.
                Assert.Equal(1, Nadji<DataGridView>(r, "dgKorpa").Rows.Count);
            }
        }
    }
}
