/*
 * Runs a till session: a cashier logs in against kasiri, articles go into an SQLite cart table
 * that is recreated at each login, and issuing turns that table into a JSON invoice for the fiscal
 * service through myVar. After that, control follows the service's answer. Without a signing time
 * nothing else happens. With one, its journal text and verification URL are stored in fields that
 * the print handler reads while Print runs, the sale is saved with write_invoice, and only then is
 * the cart emptied. The buyer choice kupac and the list kupci are filled together, so one selected
 * index gives the buyer's id_pp both when adding and when issuing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using QRCoder;

namespace ixvinix
{
    /// <summary>
    /// The receipt form: the cashier logs in, puts articles with quantities into the cart table
    /// and issues a normal or an advance sale through the fiscal service, which is printed and saved.
    /// </summary>
    public partial class racuniFrm : KryptonForm
    {
        myClass myVar = new myClass();
        /// <summary>
        /// journal and verificationUrl carry the last signed answer from izdaj_Click to
        /// printInvoice, which PrintDocument calls during Print, so both must be set before
        /// printing starts.
        /// </summary>
        string journal = "";
        string verificationUrl = "";
        // id_pp of each entry of the buyer choice; the first, empty entry is no buyer.
        List<long> kupci = new List<long>();

        public racuniFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The per-machine cart table, dropped and made again empty at each login, with the layout the other forms use.
        /// </summary>
        void kreirajTempTabelu()
        {
            // The table name from myClass.korpa() is spliced into the SQL in quotes, since a name
            // cannot be a parameter. Dropping first means a new login discards any cart left from
            // before. dodaj_Click fills both porez and oznaka_stope from the article's nazivStope,
            // and storno starts as 'N'.
            izvrsi(string.Format("drop table if exists '{0}'; create table '{0}' ([id] integer PRIMARY KEY NOT NULL, [sifra] varchar(35) NULL, [barCode] varchar(35) NULL, " +
                "[naziv] varchar(50) NULL, [kolicina] float NULL, [porez] integer NULL, [cena] float NULL, [ukupno] float NULL, [porezProc] integer NULL, " +
                "[storno] VARCHAR(1) DEFAULT 'N' NULL, [idArt] integer, [id_p_stope] integer, [oznaka_stope] varchar(2), [jm] varchar(10), [roba] integer)", myClass.korpa()));
        }

        /// <summary>
        /// Each call opens its own connection and returns ExecuteNonQuery's affected-row count. It
        /// serves both the two-statement drop-and-create text and the emptying of the cart.
        /// </summary>
        int izvrsi(string sql)
        {
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                return new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills the buyer choice from pp: an empty entry (no buyer), then each buyer's name and PIB.
        /// </summary>
        void ucitajKupce()
        {
            // kupac.Items and kupci are cleared and refilled in step, so the selected index of the
            // choice is also the index of its id_pp. The leading 0 marks the empty entry, for
            // which izdaj_Click sends no buyerId.
            kupac.Items.Clear();
            kupci.Clear();
            kupac.Items.Add("");
            kupci.Add(0);
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                var rdr = new SQLiteCommand("select id_pp, naziv_pp, pib from pp order by naziv_pp", conn).ExecuteReader();
                while (rdr.Read())
                {
                    kupac.Items.Add(rdr["naziv_pp"] + " (" + rdr["pib"] + ")");
                    kupci.Add(myVar.toInt64(rdr["id_pp"].ToString()));
                }
            }
            // Selecting the empty entry makes kupci[kupac.SelectedIndex] valid before the first
            // article is added.
            kupac.SelectedIndex = 0;
        }

        private void prijava_Click(object sender, EventArgs e)
        {
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                // Only cashiers with dozvoljeno = 1 can match. The user name is trimmed, but the
                // password is compared exactly as typed against the stored column.
                var cmd = new SQLiteCommand("select id, ime, manager from kasiri where korisnicko_ime = :k and password = :p and dozvoljeno = 1", conn);
                cmd.Parameters.AddWithValue("k", korisnickoIme.Text.Trim());
                cmd.Parameters.AddWithValue("p", lozinka.Text);
                var rdr = cmd.ExecuteReader();
                // No row means a wrong name, a wrong password or a cashier who is not allowed; the
                // login panel stays shown and no cart is made.
                if (!rdr.Read())
                {
                    MessageBox.Show("Pogrešno korisničko ime ili lozinka.");
                    return;
                }
                Session.id_kasira = myVar.toInt32(rdr["id"].ToString());
                Session.is_manager = myVar.toInt(rdr["manager"].ToString()) == 1;
                kasirLabel.Text = "Kasir: " + rdr["ime"];
            }
            // The cart table and the buyer list are made only after a successful login. They must
            // exist before dodaj_Click runs, because it inserts into the table and indexes kupci
            // by the selected entry.
            kreirajTempTabelu();
            ucitajKupce();
            loginPanel.Visible = false;
            prodajaPanel.Visible = true;
            // With dodaj as AcceptButton, pressing Enter on the sales panel adds the typed
            // article.
            AcceptButton = dodaj;
            artikal.Focus();
        }

        /// <summary>
        /// Puts the article found by code, bar code or name into the cart with the typed quantity,
        /// at the chosen buyer's agreed price where there is one.
        /// </summary>
        private void dodaj_Click(object sender, EventArgs e)
        {
            string t = artikal.Text.Trim();
            int n = 0;
            // Empty article text skips the query and leaves n at 0, so it is reported as not
            // found.
            if (t.Length > 0)
                using (var conn = new SQLiteConnection(myClass.connStr))
                {
                    conn.Open();
                    // One INSERT…SELECT copies at most one article. The ORDER BY puts an exact
                    // code match first, then an exact bar code match, then names containing the
                    // text. For example, typing 12 picks the article with code 12 over one named
                    // "Box 12". The left join finds an agreed price only for the chosen buyer, and
                    // ifnull falls back to the list price; ukupno is that price times the
                    // quantity.
                    var cmd = new SQLiteCommand("insert into '" + myClass.korpa() + "' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) " +
                        "select a.sifra, a.barcode, a.naziv_artikla, :kolicina, a.nazivStope, ifnull(d.cena, a.cena), ifnull(d.cena, a.cena) * :kolicina, a.procenat_stope, a.id_art, a.id_p_stope, a.nazivStope, a.jm, a.roba " +
                        "from artikli a left join dogovorene_cene d on d.id_art = a.id_art and d.id_pp = :idPP " +
                        "where a.sifra = :artikal or a.barcode = :artikal or a.naziv_artikla like '%' || :artikal || '%' order by a.sifra = :artikal desc, a.barcode = :artikal desc limit 1", conn);
                    cmd.Parameters.AddWithValue("kolicina", myVar.toDouble(kolicina.Text));
                    // For the empty buyer entry the id is 0, so only a dogovorene_cene row with
                    // id_pp 0 could supply a price.
                    cmd.Parameters.AddWithValue("idPP", kupci[kupac.SelectedIndex]);
                    cmd.Parameters.AddWithValue("artikal", t);
                    // The affected-row count is 0 or 1 because of limit 1.
                    n = cmd.ExecuteNonQuery();
                }
            if (n == 0)
            {
                MessageBox.Show("Artikal nije pronađen.");
                return;
            }
            // The fields are reset for the next article, with quantity back to 1.
            artikal.Text = "";
            kolicina.Text = "1";
            prikaziKorpu();
        }

        void prikaziKorpu()
        {
            // The grid is rebuilt from the table on each call, and the total is the sum of the
            // stored ukupno values rather than of the grid cells.
            dgKorpa.Rows.Clear();
            double ukupno = 0;
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                var rdr = new SQLiteCommand("select sifra, naziv, kolicina, cena, ukupno, oznaka_stope from '" + myClass.korpa() + "' order by id", conn).ExecuteReader();
                while (rdr.Read())
                {
                    dgKorpa.Rows.Add(rdr["sifra"], rdr["naziv"], rdr["kolicina"], rdr["cena"], rdr["ukupno"], rdr["oznaka_stope"]);
                    ukupno += myVar.toDouble(rdr["ukupno"].ToString());
                }
            }
            // N2 formats the total with two decimals in the current culture's number format.
            ukupnoLabel.Text = "Ukupno: " + ukupno.ToString("N2");
        }

        /// <summary>
        /// The cart's lines as fiscal items: name cut to 35 characters, label in Cyrillic in production, otherwise "A".
        /// </summary>
        List<Invoice.Item> invoice_item()
        {
            var items = new List<Invoice.Item>();
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                var rdr = new SQLiteCommand("select * from '" + myClass.korpa() + "'", conn).ExecuteReader();
                while (rdr.Read())
                {
                    string itemName = rdr["naziv"].ToString().Replace("\t", "");
                    if (itemName.Length > 35) itemName = itemName.Substring(0, 35);
                    // Quantities are rounded to 3 decimals and prices to 2. Math.Round rounds
                    // halves to even, and InvariantCulture writes '.' as the decimal point
                    // whatever the Windows culture; 1.23456 becomes "1.235".
                    items.Add(new Invoice.Item
                    {
                        name = itemName,
                        quantity = Math.Round(myVar.toDouble(rdr["kolicina"].ToString()), 3).ToString(CultureInfo.InvariantCulture),
                        labels = new string[] { myClass.production == 1 ? rdr["oznaka_stope"].ToString().ToSerbianCyrilic() : "A" },
                        unitPrice = Math.Round(myVar.toDouble(rdr["cena"].ToString()), 2).ToString(CultureInfo.InvariantCulture),
                        totalAmount = Math.Round(myVar.toDouble(rdr["ukupno"].ToString()), 2).ToString(CultureInfo.InvariantCulture)
                    });
                }
            }
            return items;
        }

        /// <summary>
        /// Sends the cart to the fiscal service as a normal sale, or an advance sale when checked,
        /// with the chosen buyer and the earlier receipt it refers to; a signed answer is printed and
        /// saved, and the cart is emptied.
        /// </summary>
        private void izdaj_Click(object sender, EventArgs e)
        {
            // The cart is read first, so an empty cart stops before any reference lookup or
            // service call.
            List<Invoice.Item> items = invoice_item();
            if (items.Count == 0)
            {
                MessageBox.Show("Korpa je prazna.");
                return;
            }
            long idPP = kupci[kupac.SelectedIndex];
            long refId = 0;
            string refBroj = null, refDT = null;
            // A reference receipt is optional. When given, it must already be in racuni; its
            // number and service time go into the invoice, and its id goes to write_invoice as
            // refId.
            if (referentni_racun.Text.Trim().Length > 0)
                using (var conn = new SQLiteConnection(myClass.connStr))
                {
                    conn.Open();
                    var cmd = new SQLiteCommand("select id, invoiceNumber, sdcDateTime from racuni where invoiceNumber = :invoiceNumber", conn);
                    cmd.Parameters.AddWithValue("invoiceNumber", referentni_racun.Text.Trim());
                    var rdr = cmd.ExecuteReader();
                    if (!rdr.Read())
                    {
                        MessageBox.Show("Račun " + referentni_racun.Text.Trim() + " ne postoji. Račun nije izdat.");
                        return;
                    }
                    refId = myVar.toInt64(rdr["id"].ToString());
                    refBroj = rdr["invoiceNumber"].ToString();
                    refDT = rdr["sdcDateTime"].ToString();
                }
            // invoiceType is 4 when the advance box is checked, else 0, and the same value is
            // passed to write_invoice.
            int invoiceType = avansni.Checked ? 4 : 0;
            double pmtCash = myVar.toDouble(iznos_gotovina.Text);
            double pmtCard = myVar.toDouble(iznos_kartica.Text);
            double pmtCheck = myVar.toDouble(iznos_cek.Text);
            double pmtWireTransfer = myVar.toDouble(iznos_virman.Text);
            double pmtVoucher = myVar.toDouble(iznos_vaucer.Text);
            double pmtOther = myVar.toDouble(drugo_iznos.Text);

            // Only non-zero amounts become payment entries, each rounded to 2 decimals and written
            // with '.'. For example, cash 1000 and nothing else gives one entry with Amount "1000"
            // and paymentType 1. The other-amount box is sent as type 0.
            var payment = new List<Invoice.Payment>();
            if (pmtCash != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCash, 2).ToString(CultureInfo.InvariantCulture), paymentType = 1 });
            if (pmtCard != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCard, 2).ToString(CultureInfo.InvariantCulture), paymentType = 2 });
            if (pmtCheck != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCheck, 2).ToString(CultureInfo.InvariantCulture), paymentType = 3 });
            if (pmtWireTransfer != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtWireTransfer, 2).ToString(CultureInfo.InvariantCulture), paymentType = 4 });
            if (pmtVoucher != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtVoucher, 2).ToString(CultureInfo.InvariantCulture), paymentType = 5 });
            if (pmtOther != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtOther, 2).ToString(CultureInfo.InvariantCulture), paymentType = 0 });

            // The invoiceNumber sent is the constant shown; write_invoice later receives the
            // number from the service's answer. buyerId stays null for the empty buyer entry. The
            // QR image is drawn locally in printInvoice, and the text comes from result.journal.
            Invoice newInvoice = new Invoice
            {
                cashier = myVar.seekKasir(),
                invoiceType = invoiceType,
                transactionType = 0,
                invoiceNumber = "1124/1.1",
                buyerId = idPP != 0 ? myVar.seekPibPP(idPP.ToString()) : null,
                referentDocumentNumber = refBroj,
                referentDocumentDT = refDT,
                payment = payment,
                options = new Invoice.Options { OmitQRCodeGen = 1, OmitTextualRepresentation = 0 },
                items = items
            };
            string _get = JsonSerializer.Serialize(newInvoice, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            _get = _get.Replace("\"dateAndTimeOfIssue\":null,", "").Replace("\"buyerCostCenterId\":null,", "");

            // The request JSON is passed to LogFailure before the call, whatever the outcome.
            myVar.LogFailure(_get);
            var result = myVar.sendDataToSrvPOSTAsync(_get, myClass.path_api);
            string sdcDateTime = null;
            // Any failure to read sdcDateTime from the answer leaves it null, which is treated the
            // same as no signature.
            try { sdcDateTime = result.sdcDateTime; } catch { }
            // Without a signing time nothing is printed or saved and the cart is kept, so the sale
            // can be issued again.
            if (sdcDateTime == null)
            {
                MessageBox.Show("Fiskalni servis nije potpisao račun. Račun nije izdat ni sačuvan.");
                return;
            }
            // "MM/dd/yyyy HH:mm:ss" from the service becomes ISO for the database, and MM.dd.yyyy plus the time for datum.
            sdcDateTime = sdcDateTime.Substring(6, 4) + "-" + sdcDateTime.Substring(0, 2) + "-" + sdcDateTime.Substring(3, 2) + "T" + sdcDateTime.Substring(11, 8) + "+01:00";
            // The service text must be at least 19 characters long for these Substring calls. The
            // ISO form is yyyy-MM-ddTHH:mm:ss with a fixed +01:00 offset. _sdcDateTime takes MM,
            // dd and yyyy from it, and Substring(10) adds "T", the time and the offset, giving
            // MM.dd.yyyyTHH:mm:ss+01:00.
            string _sdcDateTime = sdcDateTime.Substring(5, 2) + "." + sdcDateTime.Substring(8, 2) + "." + sdcDateTime.Substring(0, 4) + sdcDateTime.Substring(10);
            // Both fields must be filled before Print, because printInvoice reads them while the
            // page is drawn.
            journal = result.journal;
            verificationUrl = result.verificationUrl;

            // A printer failure is shown and the receipt still saved.
            try
            {
                // Print raises PrintPage before it returns, and the handler never sets
                // HasMorePages, so a single page is drawn.
                PrintDocument p = new PrintDocument();
                p.PrinterSettings.PrinterName = myClass.PrinterName;
                p.PrintPage += new PrintPageEventHandler(printInvoice);
                p.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The service is given the cash handed over and prints the change; the cash kept is saved.
            double kusur = Math.Max(0, pmtCash + pmtCard + pmtCheck + pmtWireTransfer + pmtVoucher + pmtOther - myVar.toDouble((string)result.totalAmount));
            // Only the cash argument is adjusted and rounded; the other amounts go as typed. The
            // service's totalAmount and invoiceNumber are read as strings.
            myVar.write_invoice(this, (string)result.totalAmount, Math.Round(pmtCash - kusur, 2), pmtCard, pmtCheck, pmtWireTransfer, pmtVoucher, 0, pmtOther,
                _sdcDateTime, sdcDateTime, (string)result.invoiceNumber, "", result, invoiceType, 0, refId, idPP);

            // The cart is emptied and the form reset only after saving, back to the empty buyer
            // entry and a normal sale.
            izvrsi("delete from '" + myClass.korpa() + "'");
            prikaziKorpu();
            foreach (var box in new[] { iznos_gotovina, iznos_kartica, iznos_cek, iznos_virman, iznos_vaucer, drugo_iznos }) box.Text = "";
            avansni.Checked = false;
            referentni_racun.Text = "";
            kupac.SelectedIndex = 0;
        }

        /// <summary>
        /// The journal as the service wrote it, line by line in a monospace font, and the QR code of verificationUrl below.
        /// </summary>
        private void printInvoice(object sender, PrintPageEventArgs ev)
        {
            // In points, so that text and image land in the same units (Mono draws printed text in points).
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // An 8 point font, with each line advanced by its height in the page's point unit.
            Font font = new Font(FontFamily.GenericMonospace, 8);
            float y = 5;
            // Splitting on \r?\n accepts both Windows and Unix line ends in the journal.
            foreach (string line in Regex.Split(journal, "\r?\n"))
            {
                ev.Graphics.DrawString(line, font, Brushes.Black, 5, y);
                y += font.GetHeight(ev.Graphics);
            }
            // GetGraphic(20) renders 20 pixels per module. DrawImage then scales the result to 140
            // by 140 points at x 30, 5 points below the last journal line.
            QRCode qrCode = new QRCode(new QRCodeGenerator().CreateQrCode(verificationUrl, QRCodeGenerator.ECCLevel.Q));
            ev.Graphics.DrawImage(qrCode.GetGraphic(20), 30, y + 5, 140, 140);
        }
    }
}
