using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Devart.Data.SQLite;

namespace ixvinix
{
    /// <summary>
    /// The reports the main menu and the review forms print on the receipt printer: the X report
    /// (presek stanja), the daily turnover (dnevni promet) and the delivery note (otpremnica).
    /// </summary>
    public partial class myClass
    {
        // Payment columns of racuni with the names periodicni prints for them.
        static readonly string[,] placanja = {
            { "_Cash", "Gotovinsko plaćanje: " }, { "_Card", "Kartica: " }, { "_Check", "Ček: " },
            { "_Wire_Transfer", "Virmansko plaćanje: " }, { "_Voucher", "Vaučera: " },
            { "_Mobile_Money", "Mob. transfer: " }, { "_Other", "Ostali načini plaćanja: " } };

        /// <summary>
        /// X report: today's normal receipts (invoiceType 0), sales less refunds, per payment type
        /// and per tax rate, for all cashiers. Nothing is written.
        /// </summary>
        public void presek_stanja()
        {
            long danas = toInt64(DateTime.Now.ToString("yyyyMMdd"));
            var p = promet(danas, 0);
            var redovi = zaglavlje("PRESEK STANJA", "Kasir: " + seekKasir());
            redovi.Add(new[] { "Specifikacija prodaje" });
            for (int i = 0; i < placanja.GetLength(0); i++)
                redovi.Add(new[] { placanja[i, 1], p[placanja[i, 0]].ToString("N2") });
            redovi.Add(new[] { "Specifikacija  izlaznog  PDV-a" });
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                // Refund tax (transactionType 1) counts negative.
                var cmd = new SQLiteCommand("select label, rate, sum(amount * (1 - 2 * transactionType)) as amount from tax_view where invoiceType = 0 and _datum = :danas group by label, rate order by label", conn);
                cmd.Parameters.AddWithValue("danas", danas);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                    redovi.Add(new[] { "Stopa: " + dr["label"] + " - " + dr["rate"] + "%", toDouble(dr["amount"].ToString()).ToString("N2") });
                dr.Close();
            }
            redovi.Add(new[] { "=" });
            redovi.Add(new[] { "Ukupan promet: ", p["ukupno"].ToString("N2") });
            stampaj(redovi);
        }

        /// <summary>
        /// The logged-in cashier's turnover of today as one dnevni_izvestaji row in the form of the
        /// trade book (KEP): the day's takings are a credit (razduženje), split by payment type and
        /// into goods and services; datum_sinhronizacije stays NULL until the server accepts it.
        /// Then it is printed.
        /// </summary>
        public void dnevni_promet()
        {
            long danas = toInt64(DateTime.Now.ToString("yyyyMMdd"));
            var p = promet(danas, Session.id_kasira);
            double roba = 0, usluge = 0;
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                var cmd = new SQLiteCommand("select s.sifra, s.ukupno * (1 - 2 * s.transactionType) as iznos from st_racuni_view s join racuni r on r.id = s.id_racuna where s.invoiceType = 0 and s._datum = :danas and r.id_kasira = :kasir", conn);
                cmd.Parameters.AddWithValue("danas", danas);
                cmd.Parameters.AddWithValue("kasir", Session.id_kasira);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (isGoods(dr["sifra"].ToString()) == 1) roba += toDouble(dr["iznos"].ToString());
                    else usluge += toDouble(dr["iznos"].ToString());
                }
                dr.Close();

                cmd = new SQLiteCommand("insert into dnevni_izvestaji (id_kasira, datumKnjizenja, prodavac, datum, opisKnjizenja, zaduzenje, razduzenje, _Cash, _Card, _Check, _Mobile_Money, _Wire_Transfer, _Voucher, _Other, _prometRobe, _prometUsluge, godina) " +
                    "values (:kasir, :datumKnjizenja, :prodavac, :datum, 'Dnevni pazar', 0, :razduzenje, :_Cash, :_Card, :_Check, :_Mobile_Money, :_Wire_Transfer, :_Voucher, :_Other, :roba, :usluge, :godina)", conn);
                cmd.Parameters.AddWithValue("kasir", Session.id_kasira);
                cmd.Parameters.AddWithValue("datumKnjizenja", DateTime.Now.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("prodavac", seekKasir());
                cmd.Parameters.AddWithValue("datum", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("razduzenje", p["ukupno"]);
                for (int i = 0; i < placanja.GetLength(0); i++)
                    cmd.Parameters.AddWithValue(placanja[i, 0], p[placanja[i, 0]]);
                cmd.Parameters.AddWithValue("roba", roba);
                cmd.Parameters.AddWithValue("usluge", usluge);
                cmd.Parameters.AddWithValue("godina", DateTime.Now.Year);
                cmd.ExecuteNonQuery();
            }

            var redovi = zaglavlje("DNEVNI IZVEŠTAJ", "Kasir: " + seekKasir());
            redovi.Add(new[] { "Specifikacija prodaje" });
            for (int i = 0; i < placanja.GetLength(0); i++)
                redovi.Add(new[] { placanja[i, 1], p[placanja[i, 0]].ToString("N2") });
            redovi.Add(new[] { "=" });
            redovi.Add(new[] { "Ukupan promet roba: ", roba.ToString("N2") });
            redovi.Add(new[] { "Ukupan promet usluga: ", usluge.ToString("N2") });
            redovi.Add(new[] { "Ukupan promet: ", p["ukupno"].ToString("N2") });
            stampaj(redovi);
        }

        /// <summary>
        /// Prints a delivery note for the receipt: shop, buyer, receipt number and the items with
        /// quantity and unit, without prices.
        /// </summary>
        public void napravi_otpremnicu(string idRacuna)
        {
            var redovi = zaglavlje("OTPREMNICA", "PIB: " + pib + "  MB: " + mb);
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                var cmd = new SQLiteCommand("select r.invoiceNumber, r.sdcDateTime, p.naziv_pp, p.pib, p.adresa, p.mesto from racuni r left join pp p on p.id_pp = r.idPP where r.id = :id", conn);
                cmd.Parameters.AddWithValue("id", toInt64(idRacuna));
                var dr = cmd.ExecuteReader();
                if (!dr.Read()) return;
                redovi.Add(new[] { "Uz račun: ", dr["invoiceNumber"].ToString() });
                string dt = dr["sdcDateTime"].ToString();
                redovi.Add(new[] { "Datum računa: ", dt.Substring(8, 2) + "." + dt.Substring(5, 2) + "." + dt.Substring(0, 4) });
                redovi.Add(new[] { "=" });
                redovi.Add(new[] { "Kupac: ", dr["naziv_pp"].ToString() });
                redovi.Add(new[] { "PIB: ", dr["pib"].ToString() });
                redovi.Add(new[] { "Adresa: ", (dr["adresa"] + " " + dr["mesto"]).Trim() });
                dr.Close();

                redovi.Add(new[] { "=" });
                redovi.Add(new[] { "Naziv", "Količina  JM" });
                cmd = new SQLiteCommand("select naziv, kolicina, jm from st_racuni where id_racuna = :id order by id", conn);
                cmd.Parameters.AddWithValue("id", toInt64(idRacuna));
                dr = cmd.ExecuteReader();
                while (dr.Read())
                    redovi.Add(new[] { dr["naziv"].ToString(), toDouble(dr["kolicina"].ToString()).ToString("0.###") + "  " + dr["jm"] });
                dr.Close();
            }
            redovi.Add(new[] { "=" });
            stampaj(redovi);
        }

        /// <summary>
        /// 1 when the article with this code is goods (artikli.roba), anything else for a service.
        /// </summary>
        public int isGoods(string sifra)
        {
            return toInt32(procitaj("select roba from artikli where sifra = :sifra", "sifra", sifra));
        }

        /// <summary>
        /// Today's normal receipts of one cashier (0 = all): the net sum of each payment column and
        /// of ukupno, refunds (transactionType 1) subtracted.
        /// </summary>
        Dictionary<string, double> promet(long danas, int kasir)
        {
            var p = new Dictionary<string, double>();
            using (var conn = new SQLiteConnection(connStr))
            {
                conn.Open();
                string kolone = "sum(ukupno * z) as ukupno";
                for (int i = 0; i < placanja.GetLength(0); i++)
                    kolone += string.Format(", sum({0} * z) as {0}", placanja[i, 0]);
                var cmd = new SQLiteCommand("select " + kolone + " from (select *, 1 - 2 * transactionType as z from racuni_view where invoiceType = 0 and _datum = :danas and (:kasir = 0 or id_kasira = :kasir))", conn);
                cmd.Parameters.AddWithValue("danas", danas);
                cmd.Parameters.AddWithValue("kasir", kasir);
                var dr = cmd.ExecuteReader();
                dr.Read();
                // With no receipts the sums are NULL, which toDouble turns into 0.
                for (int i = 0; i < dr.FieldCount; i++)
                    p[dr.GetName(i)] = toDouble(dr[i].ToString());
                dr.Close();
            }
            return p;
        }

        /// <summary>
        /// The report head periodicni prints: shop name, address and town between '=' lines, then
        /// the title, one line of its own and the print time.
        /// </summary>
        List<string[]> zaglavlje(string naslov, string red)
        {
            return new List<string[]> {
                new[] { "=" }, new[] { firma }, new[] { fAdresa.Trim() }, new[] { fMesto.Trim() }, new[] { "=" },
                new[] { naslov }, new[] { red, "" }, new[] { "Štampano: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), "" }, new[] { "=" } };
        }

        /// <summary>
        /// Prints the lines on the receipt printer in periodicni's layout: a line of one text is
        /// centred ("=" draws a separator), a line of two has the text on the left and the amount
        /// on the right.
        /// </summary>
        void stampaj(List<string[]> redovi)
        {
            PrintDocument p = new PrintDocument();
            p.PrinterSettings.PrinterName = PrinterName;
            p.PrintPage += (sender, ev) =>
            {
                // Mono draws text in points whatever the page unit, and then clips it away; in
                // points scaled by 0.72 one unit is 1/100 inch, as the layout below expects.
                ev.Graphics.PageUnit = GraphicsUnit.Point;
                ev.Graphics.ScaleTransform(0.72f, 0.72f);
                Font myFont = new Font("Courier New", 8);
                SolidBrush myBrush = new SolidBrush(Color.Black);
                // 275 for 80 mm paper and 192 for any other paperSize, as in periodicni.
                float sirina = paperSize == 80 ? 275 : 192;
                float yPosHeight = 40;
                if (paperSize == 80)
                    ev.Graphics.DrawImage(Properties.Resources.logos_black1, 42, 5, 200, 35);
                else
                    ev.Graphics.DrawImage(Properties.Resources.logos_black1, 2, 16, 200, 30);

                StringFormat s1 = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                StringFormat leftAlignment = new StringFormat { Alignment = StringAlignment.Near };
                StringFormat rightAlignment = new StringFormat { Alignment = StringAlignment.Far };
                // paperSize/2 '=' characters: periodicni's 50 on 80 mm paper do not fit the line.
                string crta = centeredString("=", paperSize / 2, '=');
                foreach (string[] red in redovi)
                {
                    RectangleF r = new RectangleF(5, yPosHeight, sirina, 15);
                    if (red.Length == 1)
                        ev.Graphics.DrawString(red[0] == "=" ? crta : red[0], myFont, myBrush, r, s1);
                    else
                    {
                        ev.Graphics.DrawString(red[0], myFont, myBrush, r, leftAlignment);
                        ev.Graphics.DrawString(red[1], myFont, myBrush, r, rightAlignment);
                    }
                    yPosHeight = yPosHeight + 15;
                }
            };
            p.Print();
        }
    }
}
