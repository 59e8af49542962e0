/*
 * Builds the line items and tax items that the receipt upload attaches to each invoice, refreshes
 * the licence line, and pulls stock quantities from the server. invoice_item and invoice_tax each
 * open their own connection, read rows for one receipt id, and return numbers as rounded strings.
 * sync_art_q downloads a base64 ZIP together with a checksum, unzips the JSON inside, and writes
 * the quantities to artikli in one transaction. Errors from that download go to the status bar and
 * to the json table created at startup.
 */
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using ixvinix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ixvinix;

public partial class MainForm : KryptonForm
{
    /// <summary>
    /// Reads the st_racuni rows for one receipt id, which is passed in as a string parameter. An
    /// empty list comes back when the receipt has no rows.
    /// </summary>
    List<sync_invoice.ItemR> invoice_item(string idRow)
    {
        List<sync_invoice.ItemR> list = new List<sync_invoice.ItemR>();
        using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
        {
            string strSQL = "select * from st_racuni where id_racuna = @id_racuna ";
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(strSQL, conn);
            cmd.Parameters.AddWithValue("@id_racuna", idRow);
            SQLiteDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // The name keeps only ASCII letters, digits and whitespace, so "Čaj 50g" is sent
                // as "aj 50g". Quantity is rounded to 3 decimals (2.34567 gives "2.346"), and
                // prices and amounts to 2 decimals.
                list.Add(new sync_invoice.ItemR
                {
                    id_art = myVar.toInt(dr["id_art"].ToString()),
                    sifra = (dr["sifra"].ToString()),
                    bar_code = (dr["bar_code"].ToString()),
                    naziv = Regex.Replace(dr["naziv"].ToString().Trim(), "[^a-zA-Z0-9\\s]", ""),
                    kolicina = Math.Round(myVar.toDouble(dr["kolicina"].ToString()), 3).ToString(),
                    jm = (dr["jm"].ToString()),
                    id_poreske_stope = (int)myVar.toDouble(dr["id_poreske_stope"].ToString()),
                    vrednost_stope = (myVar.toDouble(dr["vrednost_stope"].ToString()).ToString()),
                    prodajna_cena = Math.Round(myVar.toDouble(dr["prodajna_cena"].ToString()), 2).ToString(),
                    ukupno = Math.Round(myVar.toDouble(dr["ukupno"].ToString()), 2).ToString(),
                    vrednost_bez_poreza = Math.Round(myVar.toDouble(dr["vrednost_bez_poreza"].ToString()), 2).ToString(),
                    vrednost_poreza = Math.Round(myVar.toDouble(dr["vrednost_poreza"].ToString()), 2).ToString(),
                    sn = (dr["sn"].ToString()),
                    oznaka_stope = (dr["oznaka_stope"].ToString())
                });
            }
            dr.Close();
            conn.Close();
        }
        return list;
    }

    /// <summary>
    /// Reads the taxItems rows for one receipt in the same way as invoice_item. Amount and rate are
    /// rounded to 2 decimals, so a rate of 20.0 is sent as "20".
    /// </summary>
    List<sync_invoice.TaxItems> invoice_tax(string idRow)
    {
        List<sync_invoice.TaxItems> listITAX = new List<sync_invoice.TaxItems>();
        using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
        {
            string strSQL = "select * from taxItems where id_racuna = @id_racuna ";
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(strSQL, conn);
            cmd.Parameters.AddWithValue("@id_racuna", idRow);
            SQLiteDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                listITAX.Add(new sync_invoice.TaxItems
                {
                    categoryType = myVar.toInt(dr["categoryType"].ToString()),
                    label = (dr["label"].ToString()),
                    amount = Math.Round(myVar.toDouble(dr["amount"].ToString()), 2).ToString(),
                    rate = Math.Round(myVar.toDouble(dr["rate"].ToString()), 2).ToString(),
                    categoryName = (dr["categoryName"].ToString()),
                });
            }
            dr.Close();
            conn.Close();
        }
        return listITAX;
    }

    /// <summary>
    /// Runs once in the constructor and again on every pass of the sync loop.
    /// </summary>
    void check_parameters()
    {
        string dp = myVar.getDBParam();
        // Reorders a year-month-day string into day.month.year. A null value or one shorter than
        // 10 characters makes Substring throw, and the catch shows the connection hint instead.
        try { datum_isteka.Text = "   Vaša licenca važi do " + dp.Substring(8, 2) + "." + dp.Substring(5, 2) + "." + dp.Substring(0, 4); }
        catch { datum_isteka.Text = "    Proverite internet konekciju"; }
    }

    void sync_art_q()
    {
        // The URL is built before the try, so the catch can log it. Its path carries the warehouse
        // id, the last quantity sync time and the fingerprint.
        string url0 = string.Format("{0}/responseCol/{1}/{2}/{3}",
                myClass.server_address, Session.id_mag, Session.last_sync_art_q, FingerPrint.Value());
        try
        {
            // When offline, the download is skipped and only the status labels change.
            if (Session.check_net_connect)
            {
                statusOperacije.Text = "Sinhronizacija količina artikala je započeta " + DateTime.Now.ToString("HH:mm:ss");
                using WebClient wc = new WebClient();
                // The download blocks the calling thread until the server answers or the request
                // fails.
                string json = wc.DownloadString(url0);
                dynamic data = JsonConvert.DeserializeObject(json);
                string file = (string)data.zip_data;
                string checksum = (string)(data.checksum);
                byte[] encodedDataAsBytes = System.Convert.FromBase64String(file);
                string ReturnValue = "";
                double status_zbir = 0;
                string calculatedChecksum = CalculateChecksum(encodedDataAsBytes);

                // On a checksum mismatch nothing is written and last_sync_art_q stays as it was,
                // so the next pass asks for the same range again.
                if (checksum == calculatedChecksum)
                {
                    // Kreiranje memorijskog toka za smeštanje ZIP arhive
                    using (MemoryStream zipStream = new MemoryStream(encodedDataAsBytes))
                    {
                        using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Read))
                        {
                            // Čitanje sadržaja ZIP arhive
                            foreach (ZipArchiveEntry entry in archive.Entries)
                            {
                                // Otvaranje ulaza u arhivi za čitanje
                                using (StreamReader reader = new StreamReader(entry.Open()))
                                {

                                    // Each entry overwrites ReturnValue, so only the text of the
                                    // last entry in the archive is parsed. An archive with no
                                    // entries leaves the text empty, and the access below then
                                    // fails into the catch.
                                    ReturnValue = reader.ReadToEnd();
                                }
                            }
                        }
                    }

                    dynamic response0 = JsonConvert.DeserializeObject<dynamic>(ReturnValue);
                    dynamic original = response0.data.original;
                    // The list sits under data.original. It is turned back into JSON text and
                    // parsed again into typed art_items.
                    List<art_items> art_itm = JsonConvert.DeserializeObject<List<art_items>>(original.ToString());
                    status_zbir = art_itm.Count;
                    if (status_zbir > 0)
                    {
                        using (SQLiteConnection conn_0 = new SQLiteConnection(myClass.connStr))
                        {
                            conn_0.Open();
                            // All updates run in one transaction. If any row throws, Commit is
                            // never reached and none of the updates are committed.
                            SQLiteTransaction tran = conn_0.BeginTransaction();
                            SQLiteCommand cmd_0 = new SQLiteCommand(" update artikli set kolicina = @kolicina where id_art = @id_art; ", conn_0);
                            cmd_0.Transaction = tran;
                            foreach (art_items itm in art_itm)
                            {
                                // The same command is reused for every row, so its parameters are
                                // cleared before each row is bound.
                                cmd_0.Parameters.Clear();
                                cmd_0.Parameters.AddWithValue("@kolicina", itm.stanje);
                                cmd_0.Parameters.AddWithValue("@id_art", itm.id_art);
                                // An id_art that is missing from artikli updates no row and raises
                                // no error.
                                cmd_0.ExecuteNonQuery();
                            }
                            tran.Commit();
                            conn_0.Close();
                        }
                    }

                    statusMreze.Text = "::: On line ::: ";
                    statusOperacije.Text = "Sinhronizacija količina artikala je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + status_zbir.ToString() + " artikala.";
                    string end_Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (status_zbir > 0)
                    {
                        // The timestamp advances only when at least one row arrived. An empty
                        // reply leaves the next request starting from the same point.
                        Session.last_sync_art_q = end_Date;
                    }

                }
                else
                {
                    statusMreze.Text = "::: On line ::: ";
                    statusOperacije.Text = "Sinhronizacija količina artikala nije odrađena zbog greške u prenosu. Ponovna sinhronizacija za 180s.";
                }


            }
            else
            {
                statusMreze.Text = "::: Off line ::: ";
                statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
            }
        }
        catch (Exception m) { Console.WriteLine(m.ToString()); 
            // The error goes to the console and the status bar, and the URL plus the message is
            // stored in the json table.
            statusOperacije.Text = "Sinhronizacija količina artikala nije odrađena zbog greške: " + m.Message;
            try 
            {
                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                {
                    string strSQL = " insert into json (name) values (@name); ";
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(strSQL, conn);
                    cmd.Parameters.AddWithValue("@name", url0 + " error code: " + m.Message);
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    dr.Close();
                }
            } catch { }}

    }
}
