using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ixvinix.Tests
{
    /// <summary>
    /// The sync jobs: MainForm's sync menu items and its background loop against the
    /// stand-in back office, observed in the database and the status bar.
    /// </summary>
    [Collection("program")]
    public class SyncTests
    {
        /// <summary>
        /// The mark a fresh database starts with. Pogresan_checksum_nista_ne_upisuje expects
        /// last_sync_art_q to still equal it after a failed pass, and the other tests assert a mark
        /// moved by comparing against it.
        /// </summary>
        const string Pocetak = "1917-01-01 10:10:10";

        /// <summary>
        /// Columns are joined with ':' and rows with '|', so rows (101, 25) and (102, 12.5) become
        /// "101:25|102:12.5". An empty result gives "", which
        /// Dogovorene_cene_u_petlji_obrisane_nestaju waits to see change.
        /// </summary>
        static string Redovi(string sql) => string.Join("|", Okruzenje.Upit(sql).Select(r => string.Join(":", r)));

        /// <summary>
        /// Searches every StatusStrip on the form, including nested items, because
        /// searchAllChildren is true. Single throws unless exactly one item has that name.
        /// </summary>
        static ToolStripItem Oznaka(MainForm f, string ime) => f.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Find(ime, true)).Single();

        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port. The listener is stopped at
        /// once, so the number can go to an HttpListener, or serve as an address where nothing
        /// answers, as in Bez_servera_svaki_posao_javlja_off_line.
        /// </summary>
        static int SlobodanPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void Cekaj(Func<bool> uslov)
        {
            var sat = Stopwatch.StartNew();
            // Checks every 50 ms and fails the test with "isteklo vreme" once 30 seconds pass
            // without the condition holding.
            while (!uslov()) { Assert.True(sat.Elapsed.TotalSeconds < 30, "isteklo vreme"); Thread.Sleep(50); }
        }

        // Stands between the program and the stand-in server: a request gets what odgovor gives for
        // its path and body, or the server's own answer where that is null.
        static HttpListener Posrednik(Func<string, string, string> odgovor)
        {
            var proxy = new HttpListener();
            string adresa = "http://127.0.0.1:" + SlobodanPort();
            proxy.Prefixes.Add(adresa + "/");
            proxy.Start();
            // The loop runs on a background thread, so it neither blocks the test nor keeps the
            // process alive. When the using block disposes the listener, GetContext throws and the
            // empty catch ends the thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = proxy.GetContext();
                        // The body is read first so odgovor can inspect the request JSON. RawUrl
                        // keeps the path and query, so the forwarded call reaches the same
                        // endpoint on port 8088.
                        string telo = new StreamReader(c.Request.InputStream).ReadToEnd(), server = "http://127.0.0.1:8088" + c.Request.RawUrl;
                        var wc = new WebClient { Encoding = Encoding.UTF8 };
                        // A POST is forwarded with the same body through UploadString, and any
                        // other method as a GET. Whatever answer is used, the proxy writes it back
                        // as UTF-8.
                        byte[] b = Encoding.UTF8.GetBytes(odgovor(c.Request.RawUrl, telo) ?? (c.Request.HttpMethod == "POST" ? wc.UploadString(server, telo) : wc.DownloadString(server)));
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
            // From here the program talks to the proxy. The callers of Posrednik call
            // myClass.ucitajPodesavanja in a finally block after the menu item runs.
            myClass.server_address = adresa;
            return proxy;
        }

        // The program as started on a fresh database (plus the rows sql adds), its background loop
        // running every second.
        static MainForm Petlja(string sql = "")
        {
            Okruzenje.NovaBaza();
            // The update runs in the same batch as sql, and both run before MainForm is built. The
            // form's first pass therefore already sees the added rows.
            Okruzenje.Upit("update system_table set sync_period = 1; " + sql);
            return new MainForm();
        }

        [Fact]
        public void Artikli_obrisani_nestaju_izmenjeni_se_zamenjuju()
        {
            using (var f = Glavna.Otvori())
            {
                // Row 57 must vanish, since only 101 to 105 remain afterwards, and row 101's name
                // and price must be replaced by the server's values.
                Okruzenje.Upit("insert into artikli (id_art, naziv_artikla, cena) values (57, 'obrisan', 1), (101, 'staro', 1)");
                Glavna.Meni(f, "sihronizacijaArtikalaToolStripMenuItem");
                // Row 101 is compared in full, while the other rows are compared only by id.
                Assert.Equal("101:Хлеб бели 500г:60:25|102|103|104|105", Redovi("select id_art, naziv_artikla, cena, kolicina from artikli where id_art = 101") + "|" + Redovi("select id_art from artikli where id_art <> 101 order by id_art"));
                Assert.Matches("^Sinhronizacija artikala je zavrčena .*Sinhronizovano je 5 artikala\\.$", Glavna.Status(f, "statusOperacije"));
                // The expected network text includes its trailing space.
                Assert.Equal("::: On line ::: ", Glavna.Status(f, "statusMreze"));
                Assert.NotEqual(Pocetak, Session.last_sync_art);
            }
        }

        // The mark taken before the change list is asked for, so a product changed while the pass runs
        // comes again next time: the server takes a while to answer.
        [Fact]
        public void Oznaka_je_vreme_pre_zahteva()
        {
            using (var f = Glavna.Otvori())
            {
                string zatrazeno = null;
                // Records the local time as the change-list request arrives, then holds it for 1.5
                // seconds. Returning null passes the request on to the server.
                using (Posrednik((put, telo) => { if (put.StartsWith("/responseArt/")) { zatrazeno = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); Thread.Sleep(1500); } return null; }))
                try { Glavna.Meni(f, "sihronizacijaArtikalaToolStripMenuItem"); }
                finally { myClass.ucitajPodesavanja(); }
                Assert.Equal("5", Redovi("select count(*) from artikli"));
                // An ordinal comparison orders these texts by time because both use the yyyy-MM-dd
                // HH:mm:ss layout. For example, "2024-03-15 10:00:01" sorts before "2024-03-15
                // 10:00:02". A mark taken in the same second compares equal and still passes.
                Assert.True(string.CompareOrdinal(Session.last_sync_art, zatrazeno) <= 0, Session.last_sync_art + " > " + zatrazeno);
            }
        }

        // A row the database refuses (a trigger here) fails the sync, and its deletes go back with
        // it: the stored rows stay, and the status bar tells of the failure.
        [Theory]
        [InlineData("sihronizacijaArtikalaToolStripMenuItem", "artikli (id_art, naziv_artikla) values (101, 'staro')", "id_art = 103", null)]
        [InlineData("sinhronizujeSveArtikleToolStripMenuItem", "artikli (id_art, naziv_artikla) values (101, 'staro')", "id_art = 103", null)]
        [InlineData("sinhronizacijaKasiraToolStripMenuItem", "kasiri (id, ime) values (2, 'staro ime')", "id = 3", "Sinhronizacija kasira nije odrađena")]
        [InlineData("toolStripMenuItem1", "vta (id_stope, procenat_stope, ime_stope) values (1, 18, 'staro')", "id_stope = 3", "Sinhronizacija poreskih stopa nije odrađena")]
        [InlineData("sinhronizujSveToolStripMenuItem", "dogovorene_cene (id_art, id_pp, cena) values (101, 1, 1)", "id_art = 103", null)]
        public void Odbijen_upis_vraca_obrisane(string stavka, string red, string uslov, string poruka)
        {
            using (var f = Glavna.Otvori())
            using (new Dijalozi())
            {
                // The table name is the first word of red, for example "artikli" from "artikli
                // (id_art, naziv_artikla) values ...".
                string tabela = red.Split(' ')[0];
                // The SQLite trigger aborts only the insert that matches uslov, such as id_art =
                // 103. One of the server's rows is refused while the others pass the trigger.
                Okruzenje.Upit("insert into " + red + "; create trigger odbij before insert on " + tabela + " when new." + uslov + " begin select raise(abort, 'odbijeno'); end");
                // A snapshot of the whole table, taken after the old row is inserted. The later
                // equality check means the old row survives and none of the server's rows stay.
                string bilo = Redovi("select * from " + tabela);
                Glavna.Meni(f, stavka);
                Assert.Equal(bilo, Redovi("select * from " + tabela));
                // A null poruka leaves the status text unchecked for that menu item.
                if (poruka != null) Assert.StartsWith(poruka, Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Puna_sinhronizacija_artikala_i_kolicina()
        {
            using (var f = Glavna.Otvori())
            using (var d = new Dijalozi())
            {
                // Row 999 is absent from the expected list below, so the full pass must remove
                // rows the server does not return.
                Okruzenje.Upit("insert into artikli (id_art, naziv_artikla) values (999, 'nema ga na serveru')");
                Glavna.Meni(f, "sinhronizujeSveArtikleToolStripMenuItem");
                Assert.Equal("101:25|102:12.5|103:40|104:100|105:0", Redovi("select id_art, kolicina from artikli order by id_art"));
                // The result is read from d.Prikazani, which must hold exactly one entry, rather
                // than from the status bar.
                Assert.Matches("^Sinhronizacija količina artikala je zavrčena .*Sinhronizovano je 4 artikala\\.$", d.Prikazani.Single());
            }
        }

        [Fact]
        public void Kolicine()
        {
            using (var f = Glavna.Otvori())
            {
                // Rows 101 and 102 get the server's quantities and 105 keeps 7. Since 103 and 104
                // are not expected afterwards, this pass only updates rows already present.
                Okruzenje.Upit("insert into artikli (id_art, kolicina) values (101, 0), (102, 0), (105, 7)");
                Glavna.Meni(f, "toolStripMenuItem4");
                Assert.Equal("101:25|102:12.5|105:7", Redovi("select id_art, kolicina from artikli order by id_art"));
                Assert.Matches("^Sinhronizacija količina artikala je zavrčena .*Sinhronizovano je 4 artikala\\.$", Glavna.Status(f, "statusOperacije"));
                Assert.NotEqual(Pocetak, Session.last_sync_art_q);
            }
        }

        [Fact]
        public void Kasiri()
        {
            using (var f = Glavna.Otvori())
            {
                // Row 2 must end with the server's name, and rows 1 and 3 must be added.
                Okruzenje.Upit("insert into kasiri (id, ime) values (2, 'staro ime')");
                Glavna.Meni(f, "sinhronizacijaKasiraToolStripMenuItem");
                Assert.Equal("1:Тест Тестовић:test:1234:1:1|2:Пера Перић:pera:1111:0:1|3:Мика Микић:mika:2222:0:0",
                    Redovi("select id, ime, korisnicko_ime, password, manager, dozvoljeno from kasiri order by id"));
                Assert.Matches("^Sinhronizacija kasira je zavrčena .*Sinhronizovano je 3 kasira\\.$", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Kupci()
        {
            using (var f = Glavna.Otvori())
            {
                Glavna.Meni(f, "toolStripMenuItem2");
                // Both customers come from the server into an empty pp table.
                Assert.Equal("1:КУПАЦ ПРВИ ДОО:101010101:07000001:Улица купца 5:Нови Сад|2:КУПАЦ ДРУГИ АД:102020202:07000002:Булевар 10:Ниш",
                    Redovi("select id_pp, naziv_pp, pib, mb, adresa, mesto from pp order by id_pp"));
                Assert.StartsWith("Sinhronizacija kupaca je zavrčena", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Dogovorene_cene_u_petlji_obrisane_nestaju()
        {
            // Row (105, 1, 99) must be deleted and row (101, 1, 1) must take the server's price of
            // 55.
            using (var f = Petlja("insert into dogovorene_cene (id_art, id_pp, cena) values (105, 1, 99), (101, 1, 1)"))
            try
            {
                // Row 103 appearing shows the loop has passed over the agreed prices.
                // Glavna.Zaustavi sits in finally so it runs even when Cekaj fails.
                Cekaj(() => Redovi("select cena from dogovorene_cene where id_art = 103") != "");
                Assert.Equal("101:1:55|102:1:140|103:2:110.5", Redovi("select id_art, id_pp, cena from dogovorene_cene order by id_art"));
            }
            finally { Glavna.Zaustavi(f); }
        }

        [Fact]
        public void Poreske_stope()
        {
            using (var f = Glavna.Otvori())
            {
                // Rate 1 is replaced by the server's 20, and rates 2 and 3 are added.
                Okruzenje.Upit("insert into vta (id_stope, procenat_stope, ime_stope) values (1, 18, 'staro')");
                Glavna.Meni(f, "toolStripMenuItem1");
                Assert.Equal("1:20:Ђ|2:10:Е|3:0:А", Redovi("select id_stope, procenat_stope, ime_stope from vta order by id_stope"));
                // Only the start of the status is matched.
                Assert.StartsWith("Sinhronizacija poreskih stopa započeta", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Slanje_racuna()
        {
            using (var f = Glavna.Otvori())
            using (new Dijalozi())
            {
                var r = Prodaja.Otvori(f);
                Prodaja.Prijava(r, "test", "1234");
                // Issues one sale of article 101 at quantity 1 for 60. Its id selects the row
                // whose note is changed next.
                long id = Prodaja.Izdaj(r, new[] { ("101", 1.0) }, 60);
                // The note holds double quotes and a backslash, so the invoice body must escape
                // both for JObject.Parse to return the text unchanged.
                Okruzenje.Upit("update racuni set napomena = 'Sto \"5\", C:\\racuni' where id = " + id);
                string poslato = null;
                // Keeps the body of the last /addInvoice request and leaves every answer to the
                // server.
                using (Posrednik((put, telo) => { poslato = put == "/addInvoice" ? telo : poslato; return null; }))
                try { Glavna.Meni(f, "sinhronizacijaRačunaToolStripMenuItem"); }
                finally { myClass.ucitajPodesavanja(); }
                Assert.NotEqual(DBNull.Value, Okruzenje.Vrednost("select datum_sinhronizacije from racuni where id = " + id));
                Assert.Equal("Sto \"5\", C:\\racuni", (string)JObject.Parse(poslato)["napomena"]);
                // The pattern has two spaces before "je", matching the status text as the program
                // writes it.
                Assert.Matches("^Sinhronizacija fiskalnih isečaka  je zavrčena .*Sinhronizovano je 1 racuna\\.$", Glavna.Status(f, "statusOperacije"));
                // The state file at Okruzenje.Stanje must list this invoice under "invoices" with
                // the key FingerPrint.Value() + "|racun|" + id.
                Assert.Contains(FingerPrint.Value() + "|racun|" + id, JObject.Parse(File.ReadAllText(Okruzenje.Stanje))["invoices"].Select(i => (string)i["key"]));
            }
        }

        [Fact]
        public void Slanje_dnevnih_izvestaja()
        {
            using (var f = Glavna.Otvori())
            {
                // prodavac holds double quotes, which must come through the JSON body intact, as
                // checked below.
                Okruzenje.Upit("insert into dnevni_izvestaji (id_kasira, datumKnjizenja, prodavac, datum, opisKnjizenja, zaduzenje, _Cash, godina) values (1, '2024-03-15', 'Тест \"Тестовић\"', '2024-03-15', 'Dnevni promet', 1500, 1500, 2024)");
                string poslato = null;
                using (Posrednik((put, telo) => { poslato = put == "/addInvoice" ? telo : poslato; return null; }))
                try { Glavna.Meni(f, "toolStripMenuItem3"); }
                finally { myClass.ucitajPodesavanja(); }
                Assert.NotEqual(DBNull.Value, Okruzenje.Vrednost("select datum_sinhronizacije from dnevni_izvestaji"));
                Assert.Equal("Тест \"Тестовић\"", (string)JObject.Parse(poslato)["prodavac"]);
                Assert.Matches("^Sinhronizacija dnevnih izveštaja je zavrčena .*Sinhronizovano je 1 dnevnih računa\\.$", Glavna.Status(f, "statusOperacije"));
            }
        }

        // The server does not answer one report: the others are still marked as sent.
        [Fact]
        public void Izvestaj_bez_odgovora_ne_zadrzava_ostale()
        {
            using (var f = Glavna.Otvori())
            {
                Okruzenje.Upit("insert into dnevni_izvestaji (id_kasira, datumKnjizenja, datum, opisKnjizenja, godina) values (1, '2024-03-15', '2024-03-15', 'prvi', 2024), (1, '2024-03-16', '2024-03-16', 'drugi', 2024)");
                // The request whose body contains "prvi" gets "greška" in place of the server's
                // answer. Any other request goes on to the server.
                using (Posrednik((put, telo) => telo.Contains("\"prvi\"") ? "greška" : null))
                try { Glavna.Meni(f, "toolStripMenuItem3"); }
                finally { myClass.ucitajPodesavanja(); }
                // "is not null" gives 0 or 1 in SQLite, so "prvi:0|drugi:1" means only the second
                // report was marked as sent.
                Assert.Equal("prvi:0|drugi:1", Redovi("select opisKnjizenja, datum_sinhronizacije is not null from dnevni_izvestaji order by id"));
                Assert.Matches("Sinhronizovano je 1 dnevnih računa\\.$", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Sinhronizuj_sve()
        {
            using (var f = Glavna.Otvori())
            {
                Glavna.Meni(f, "sinhronizujSveToolStripMenuItem");
                // One row counts articles, cashiers and customers together, expecting 5, 3 and 2.
                Assert.Equal("5:3:2", Redovi("select (select count(*) from artikli), (select count(*) from kasiri), (select count(*) from pp)"));
                Assert.NotEqual(Pocetak, Session.last_sync_pp);
                Assert.Equal("101:1:55|102:1:140|103:2:110.5", Redovi("select id_art, id_pp, cena from dogovorene_cene order by id_art"));
                // The status must end on the invoice pass's text.
                Assert.StartsWith("Sinhronizacija fiskalnih isečaka  je zavrčena", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Petlja_se_ponavlja()
        {
            using (var f = Petlja())
            try
            {
                Cekaj(() => Redovi("select count(*) from kasiri") == "3");
                // Count 3 can only return after this delete if a later pass of the loop runs.
                Okruzenje.Upit("delete from kasiri");
                Cekaj(() => Redovi("select count(*) from kasiri") == "3");
            }
            finally { Glavna.Zaustavi(f); }
        }

        // What the background loop writes to the status bar is written on the window's own thread
        // (the running program has its window's handle; the test makes it).
        [Fact]
        public void Status_se_pise_na_niti_prozora()
        {
            using (var f = Petlja())
            try
            {
                var strip = f.Controls.OfType<StatusStrip>().Single();
                // Reading Handle creates it here if needed, so the test thread owns the window.
                Assert.NotEqual(IntPtr.Zero, strip.Handle);
                var niti = new System.Collections.Generic.HashSet<int>();
                bool poslato = false;
                // Records the thread of every text change on any item. poslato turns true once the
                // invoice-sync text appears.
                foreach (ToolStripItem oznaka in strip.Items)
                    oznaka.TextChanged += (s, e) => { niti.Add(Thread.CurrentThread.ManagedThreadId); poslato |= oznaka.Text.StartsWith("Sinhronizacija fiskalnih"); };
                // DoEvents pumps this thread's messages, so work posted to the window runs while
                // the test waits.
                Cekaj(() => { Application.DoEvents(); return poslato; });
                // The only thread seen must be the test's own, which owns the window.
                Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, niti);
            }
            finally { Glavna.Zaustavi(f); }
        }

        [Fact]
        public void Oznaka_se_pomera_samo_kad_stignu_stavke()
        {
            using (var f = Glavna.Otvori())
            {
                // Both marks are set far ahead. The test then expects both passes to leave them as
                // they are and to write nothing.
                Session.last_sync_art = Session.last_sync_art_q = "2099-01-01 00:00:00";
                Okruzenje.Upit("insert into artikli (id_art, naziv_artikla, kolicina) values (101, 'staro', 0)");
                Glavna.Meni(f, "sihronizacijaArtikalaToolStripMenuItem");
                Glavna.Meni(f, "toolStripMenuItem4");
                Assert.Equal("2099-01-01 00:00:00|2099-01-01 00:00:00", Session.last_sync_art + "|" + Session.last_sync_art_q);
                // The row keeps its old name and quantity.
                Assert.Equal("staro:0", Redovi("select naziv_artikla, kolicina from artikli"));
            }
        }

        // A transfer error: a proxy hands on the stand-in's quantity answer with one zip byte changed.
        [Fact]
        public void Pogresan_checksum_nista_ne_upisuje()
        {
            using (var f = Glavna.Otvori())
            using (var proxy = new HttpListener())
            {
                int port = SlobodanPort();
                proxy.Prefixes.Add("http://127.0.0.1:" + port + "/");
                proxy.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var c = proxy.GetContext();
                            var o = new JObject();
                            // Only /responseCol/ answers are fetched from the server. Every other
                            // path gets an empty JSON object, "{}".
                            if (c.Request.RawUrl.StartsWith("/responseCol/"))
                            {
                                o = JObject.Parse(new WebClient().DownloadString("http://127.0.0.1:8088" + c.Request.RawUrl));
                                byte[] zip = Convert.FromBase64String((string)o["zip_data"]);
                                // Flips the lowest bit of the last byte of the decoded zip_data,
                                // then re-encodes it as Base64.
                                zip[zip.Length - 1] ^= 1;
                                o["zip_data"] = Convert.ToBase64String(zip);
                            }
                            byte[] b = Encoding.UTF8.GetBytes(o.ToString());
                            c.Response.OutputStream.Write(b, 0, b.Length);
                            c.Response.Close();
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
                Okruzenje.Upit("insert into artikli (id_art, kolicina) values (101, 0)");
                // The address is set only after the listener has started, so the first request
                // finds it running.
                myClass.server_address = "http://127.0.0.1:" + port;
                try { Glavna.Meni(f, "toolStripMenuItem4"); }
                finally { myClass.ucitajPodesavanja(); }
                Assert.Equal("101:0", Redovi("select id_art, kolicina from artikli"));
                // The quantity mark must stay at its starting value after the transfer error.
                Assert.Equal(Pocetak, Session.last_sync_art_q);
                Assert.StartsWith("Sinhronizacija količina artikala nije odrađena zbog greške u prenosu", Glavna.Status(f, "statusOperacije"));
            }
        }

        [Fact]
        public void Bez_servera_svaki_posao_javlja_off_line()
        {
            using (var f = Glavna.Otvori())
            using (new Dijalozi())
            {
                // The port came from SlobodanPort, whose listener was stopped, so no server
                // answers at this address.
                myClass.server_address = "http://127.0.0.1:" + SlobodanPort();
                try
                {
                    foreach (string stavka in new[] { "sihronizacijaArtikalaToolStripMenuItem", "sinhronizujeSveArtikleToolStripMenuItem", "toolStripMenuItem4",
                        "sinhronizacijaKasiraToolStripMenuItem", "toolStripMenuItem2", "toolStripMenuItem1", "sinhronizujSveToolStripMenuItem" })
                    {
                        // Both texts are cleared before each item, so the assertions see only what
                        // that item wrote.
                        Oznaka(f, "statusMreze").Text = Oznaka(f, "statusOperacije").Text = "";
                        Glavna.Meni(f, stavka);
                        Assert.Equal("::: Off line ::: ", Glavna.Status(f, "statusMreze"));
                        Assert.StartsWith("Koristite off line verziju programa", Glavna.Status(f, "statusOperacije"));
                    }
                }
                finally { myClass.ucitajPodesavanja(); }
            }
        }
    }
}
