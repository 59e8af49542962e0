using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Devart.Data.SQLite;
using Newtonsoft.Json;

namespace ixvinix
{
    /// <summary>
    /// Database access, conversions, logging and server calls shared by the forms. Data is read
    /// through the type (myClass.X), methods through an instance.
    /// </summary>
    public partial class myClass
    {
        public static string connStr;
        public static string server_address;
        public static string path_api;
        public static string pin;
        public static string eInvoiceUrl;
        public static string PrinterName;
        public static int paperSize = 80;
        public static int _fonts = 10;
        public static string firma = "";
        public static string fAdresa = "";
        public static string fMesto = "";
        public static string pib = "";
        public static string mb = "";
        public static int production;
        public static int training;

        static myClass()
        {
            // The database lives in db/base.db beside the program; it is made from db/schema.sql when absent.
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            connStr = "Data Source=" + Path.Combine(db, "base.db");
            if (!File.Exists(Path.Combine(db, "base.db"))) izvrsiSchema(false);
            ucitajPodesavanja();
        }

        /// <summary>
        /// Reads the connection and device settings from the program's .config appSettings.
        /// </summary>
        public static void ucitajPodesavanja()
        {
            var s = ConfigurationManager.AppSettings;
            server_address = (s["server_address"] ?? "").TrimEnd('/');
            path_api = s["path_api"];
            pin = s["pin"];
            eInvoiceUrl = s["eInvoiceUrl"];
            PrinterName = s["PrinterName"];
            int.TryParse(s["paperSize"], out paperSize);
            int.TryParse(s["fonts"], out _fonts);
            int.TryParse(s["production"], out production);
            int.TryParse(s["training"], out training);
            Session.id_mag = s["id_mag"] ?? "";
        }

        /// <summary>
        /// Runs db/schema.sql, or only its views part, on the database.
        /// </summary>
        static void izvrsiSchema(bool samoPogledi)
        {
            string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "schema.sql"));
            if (samoPogledi) sql = sql.Substring(sql.IndexOf("-- views"));
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public void create_view()
        {
            izvrsiSchema(true);
        }

        /// <summary>
        /// Loads the shop's data from system_table and returns its licence date (yyyy-MM-dd).
        /// </summary>
        public string getDBParam()
        {
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                var rdr = new SQLiteCommand("select * from system_table limit 1", conn).ExecuteReader();
                if (!rdr.Read()) return "";
                firma = rdr["naziv"].ToString();
                pib = rdr["pib"].ToString();
                mb = rdr["mb"].ToString();
                fAdresa = rdr["adresa"].ToString();
                fMesto = rdr["mesto"].ToString();
                Session.sync_period = toInt(rdr["sync_period"].ToString());
                return rdr["licenca"].ToString();
            }
        }

        public double toDouble(string s)
        {
            double d;
            return double.TryParse((s ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public long toInt64(string s)
        {
            long l;
            if (long.TryParse((s ?? "").Trim(), out l)) return l;
            double d = toDouble(s);
            return d >= long.MinValue && d <= long.MaxValue ? (long)d : 0;
        }

        public int toInt32(string s)
        {
            long l = toInt64(s);
            return l >= int.MinValue && l <= int.MaxValue ? (int)l : 0;
        }

        public short toInt(string s)
        {
            long l = toInt64(s);
            return l >= short.MinValue && l <= short.MaxValue ? (short)l : (short)0;
        }

        /// <summary>
        /// Centres text in a field width characters wide, padded on both sides; longer text is returned as it is.
        /// </summary>
        public string centeredString(string text, int width, char pad)
        {
            if (text.Length >= width) return text;
            int left = (width - text.Length) / 2;
            return new string(pad, left) + text + new string(pad, width - text.Length - left);
        }

        /// <summary>
        /// Index of the first line that contains element, or -1.
        /// </summary>
        public int seekEleInArr(string[] lines, string element)
        {
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].Contains(element)) return i;
            return -1;
        }

        /// <summary>
        /// GTIN-8, -12, -13 or -14 with a valid check digit.
        /// </summary>
        public bool IsValidGtin(string code)
        {
            code = (code ?? "").Trim();
            if (!(code.Length == 8 || code.Length == 12 || code.Length == 13 || code.Length == 14)) return false;
            int sum = 0;
            for (int i = code.Length - 2, w = 3; i >= 0; i--, w = 4 - w)
            {
                if (!char.IsDigit(code[i])) return false;
                sum += (code[i] - '0') * w;
            }
            return char.IsDigit(code[code.Length - 1]) && (10 - sum % 10) % 10 == code[code.Length - 1] - '0';
        }

        /// <summary>
        /// Tax contained in an amount that includes it, at ratePercent.
        /// </summary>
        public double vrednost_poreza(double amountWithTax, double ratePercent)
        {
            return amountWithTax * ratePercent / (100 + ratePercent);
        }

        /// <summary>
        /// The referenced receipt's time as the fiscal service takes it: yyyy-MM-ddTHH:mm:ss.fffzzz.
        /// </summary>
        public string ref_vreme(string dt)
        {
            DateTimeOffset t;
            return DateTimeOffset.TryParse(dt, CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture) : dt;
        }

        /// <summary>
        /// Draws text a character at a time: each character advances by its measured width plus
        /// extraSpacing, but never by less than the letter itself (Mono measures without the
        /// padding the spacing takes back), a space by spaceWidth.
        /// </summary>
        public void DrawStringWithAdjustedSpacing(Graphics g, string text, Font font, Brush brush, PointF start, float extraSpacing, float spaceWidth)
        {
            float x = start.X;
            foreach (char c in text)
            {
                if (c == ' ') { x += spaceWidth; continue; }
                string s = c.ToString();
                g.DrawString(s, font, brush, x, start.Y);
                x += Math.Max(g.MeasureString(s, font).Width + extraSpacing, g.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic).Width);
            }
        }

        /// <summary>
        /// Appends a line to log.txt beside the program; never throws.
        /// </summary>
        public void LogFailure(object message)
        {
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch { }
        }

        /// <summary>
        /// Posts json to url and returns the parsed answer (a JObject used as dynamic), or null on failure.
        /// </summary>
        public dynamic sendDataToSrvPOSTAsync(string json, string url, string authorization = null)
        {
            try
            {
                using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                    if (authorization != null) wc.Headers[HttpRequestHeader.Authorization] = authorization;
                    return JsonConvert.DeserializeObject(wc.UploadString(url, json));
                }
            }
            catch (Exception ex)
            {
                LogFailure(url + " " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends the configured PIN to the fiscal service; a refusal or a failure is logged.
        /// </summary>
        public void sendPIN()
        {
            var odgovor = sendDataToSrvPOSTAsync(pin ?? "", new Uri(new Uri(path_api), "pin").ToString());
            if ((string)odgovor?.ToString() != "0100") LogFailure("PIN: " + (odgovor ?? "nema odgovora"));
        }

        /// <summary>
        /// Customers changed since the date, from the back-office server, into table pp. Returns
        /// how many came, or -1 when the server could not be read.
        /// </summary>
        public int preuzmiPP(string since)
        {
            try
            {
                dynamic x = JsonConvert.DeserializeObject(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(string.Format("{0}/responsePP/{1}/{2}", server_address, since, FingerPrint.Value())));
                int n = 0;
                using (var conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    var tr = conn.BeginTransaction();
                    foreach (var pp in x.data)
                    {
                        var cmd = new SQLiteCommand("delete from pp where id_pp = :id; insert into pp (id_pp, naziv_pp, pib, mb, adresa, mesto) values (:id, :naziv, :pib, :mb, :adresa, :mesto)", conn);
                        cmd.Parameters.AddWithValue("id", (long)pp.id_pp);
                        cmd.Parameters.AddWithValue("naziv", (string)pp.naziv_pp);
                        cmd.Parameters.AddWithValue("pib", (string)pp.pib);
                        cmd.Parameters.AddWithValue("mb", (string)pp.mb);
                        cmd.Parameters.AddWithValue("adresa", (string)pp.adresa);
                        cmd.Parameters.AddWithValue("mesto", (string)pp.mesto);
                        cmd.ExecuteNonQuery();
                        n++;
                    }
                    tr.Commit();
                }
                return n;
            }
            catch (Exception ex)
            {
                LogFailure("responsePP " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// The whole customer list; false when offline or on failure.
        /// </summary>
        public bool sync_ppAll()
        {
            return Session.check_net_connect && preuzmiPP("1917-01-01 10:10:10") >= 0;
        }

        string procitaj(string sql, string name, object value)
        {
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue(name, value);
                var rdr = cmd.ExecuteReader();
                return rdr.Read() ? rdr[0].ToString() : "";
            }
        }

        /// <summary>
        /// Name of the logged-in cashier.
        /// </summary>
        public string seekKasir()
        {
            return procitaj("select ime from kasiri where id = :id", "id", Session.id_kasira);
        }

        /// <summary>
        /// Buyer id "10:PIB" of the customer.
        /// </summary>
        public string seekPibPP(string idPP)
        {
            return "10:" + procitaj("select pib from pp where id_pp = :id", "id", toInt64(idPP));
        }

        /// <summary>
        /// Unit of measure of the article named on a journal item line ("Name (label)").
        /// </summary>
        public string seekJM(string itemLine)
        {
            string naziv = itemLine.Trim();
            if (naziv.EndsWith(")") && naziv.LastIndexOf(" (") > 0) naziv = naziv.Substring(0, naziv.LastIndexOf(" ("));
            try
            {
                return procitaj("select jm from artikli where substr(naziv_artikla, 1, 35) = :naziv or sifra = :naziv limit 1", "naziv", naziv);
            }
            catch { return ""; }
        }

        /// <summary>
        /// The per-machine cart table the forms create: tmp_ and the first three letters of the computer name.
        /// </summary>
        public static string korpa()
        {
            try { return "tmp_" + SystemInformation.ComputerName.Substring(0, 3); }
            catch { return "tmp_1"; }
        }

        /// <summary>
        /// Saves a signed receipt: its racuni row, its lines from the cart table into st_racuni and
        /// the answer's taxItems. refId is the referenced receipt (refunds, copies), 0 for a new
        /// sale; idPP the buyer, else the referenced receipt's. Returns the new id, or 0 when saving fails.
        /// </summary>
        public long write_invoice(Form owner, string totalAmount, double cash, double card, double check, double wire, double voucher, double mobile, double other,
            string datum, string sdcDateTime, string invoiceNumber, string voucherNo, dynamic response, int invoiceType, int transactionType = 0, long refId = 0, long idPP = 0)
        {
            try
            {
                using (var conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    string refBroj = "";
                    long avans_id = 0;
                    var cmd = new SQLiteCommand("select invoiceNumber, idPP, avans_id from racuni where id = :id", conn);
                    cmd.Parameters.AddWithValue("id", refId);
                    var rdr = cmd.ExecuteReader();
                    if (rdr.Read())
                    {
                        refBroj = rdr["invoiceNumber"].ToString();
                        if (idPP == 0) idPP = toInt64(rdr["idPP"].ToString());
                        avans_id = toInt64(rdr["avans_id"].ToString());
                    }
                    rdr.Close();
                    if (avans_id == 0 && invoiceType == 4)
                        avans_id = toInt64(new SQLiteCommand("select ifnull(max(avans_id), 0) + 1 from racuni", conn).ExecuteScalar().ToString());
                    // An advance sale also keeps its payments in the *Dat columns, which settling reads.
                    double dat = invoiceType == 4 && transactionType == 0 ? 1 : 0;

                    var tr = conn.BeginTransaction();
                    cmd = new SQLiteCommand("insert into racuni (id_magacina, id_kasira, datum, sdcDateTime, invoiceType, transactionType, godina, idPP, ukupno, invoiceNumber, referentDocumentNumber, " +
                        "_Cash, _Card, _Check, _Wire_Transfer, _Mobile_Money, _Voucher, _Other, prodavac, napomena, Voucher_no, InvoiceId, _invoice_text, _vericationUrl, avans_id, ponistenje, " +
                        "_CashDat, _CardDat, _CheckDat, _Wire_TransferDat, _Mobile_MoneyDat, _VoucherDat, _OtherDat) values (:id_magacina, :id_kasira, :datum, :sdcDateTime, :invoiceType, :transactionType, " +
                        ":godina, :idPP, :ukupno, :invoiceNumber, :ref, :cash, :card, :check, :wire, :mobile, :voucher, :other, :prodavac, '', :voucher_no, '', :journal, :url, :avans_id, 0, " +
                        ":cash * :dat, :card * :dat, :check * :dat, :wire * :dat, :mobile * :dat, :voucher * :dat, :other * :dat); select last_insert_rowid();", conn);
                    cmd.Parameters.AddWithValue("id_magacina", toInt(Session.id_mag));
                    cmd.Parameters.AddWithValue("id_kasira", Session.id_kasira);
                    cmd.Parameters.AddWithValue("datum", datum);
                    cmd.Parameters.AddWithValue("sdcDateTime", sdcDateTime);
                    cmd.Parameters.AddWithValue("invoiceType", invoiceType);
                    cmd.Parameters.AddWithValue("transactionType", transactionType);
                    cmd.Parameters.AddWithValue("godina", toInt(sdcDateTime.Substring(0, 4)));
                    cmd.Parameters.AddWithValue("idPP", idPP);
                    cmd.Parameters.AddWithValue("ukupno", toDouble(totalAmount));
                    cmd.Parameters.AddWithValue("invoiceNumber", invoiceNumber);
                    cmd.Parameters.AddWithValue("ref", refBroj);
                    cmd.Parameters.AddWithValue("cash", cash);
                    cmd.Parameters.AddWithValue("card", card);
                    cmd.Parameters.AddWithValue("check", check);
                    cmd.Parameters.AddWithValue("wire", wire);
                    cmd.Parameters.AddWithValue("mobile", mobile);
                    cmd.Parameters.AddWithValue("voucher", voucher);
                    cmd.Parameters.AddWithValue("other", other);
                    cmd.Parameters.AddWithValue("prodavac", seekKasir());
                    cmd.Parameters.AddWithValue("voucher_no", voucherNo ?? "");
                    cmd.Parameters.AddWithValue("journal", (string)response.journal);
                    cmd.Parameters.AddWithValue("url", (string)response.verificationUrl);
                    cmd.Parameters.AddWithValue("avans_id", avans_id);
                    cmd.Parameters.AddWithValue("dat", dat);
                    long id = toInt64(cmd.ExecuteScalar().ToString());

                    cmd = new SQLiteCommand("insert into st_racuni (id_racuna, id_art, sifra, bar_code, naziv, kolicina, jm, id_poreske_stope, vrednost_stope, oznaka_stope, prodajna_cena, ukupno, " +
                        "vrednost_bez_poreza, vrednost_poreza, sn, roba) select :id, idArt, sifra, barCode, naziv, kolicina, jm, id_p_stope, porezProc, oznaka_stope, cena, ukupno, " +
                        "round(ukupno * 100.0 / (100 + porezProc), 2), round(ukupno * porezProc / (100.0 + porezProc), 2), '', roba from '" + korpa() + "'", conn);
                    cmd.Parameters.AddWithValue("id", id);
                    cmd.ExecuteNonQuery();

                    foreach (var t in response.taxItems)
                    {
                        cmd = new SQLiteCommand("insert into taxItems (id_racuna, categoryType, label, amount, rate, categoryName) values (:id, :categoryType, :label, :amount, :rate, :categoryName)", conn);
                        cmd.Parameters.AddWithValue("id", id);
                        cmd.Parameters.AddWithValue("categoryType", (int)t.categoryType);
                        cmd.Parameters.AddWithValue("label", (string)t.label);
                        cmd.Parameters.AddWithValue("amount", (double)t.amount);
                        cmd.Parameters.AddWithValue("rate", (double)t.rate);
                        cmd.Parameters.AddWithValue("categoryName", (string)t.categoryName);
                        cmd.ExecuteNonQuery();
                    }
                    tr.Commit();
                    return id;
                }
            }
            catch (Exception ex)
            {
                LogFailure("write_invoice " + ex.Message);
                return 0;
            }
        }
    }
}
