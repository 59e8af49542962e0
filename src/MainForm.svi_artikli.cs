/*
 * Replaces the local SQLite article table with the server's article list, then refreshes stock
 * quantities from a compressed, checksummed server payload, all from one menu click. Control runs
 * through three downloads in order: erased articles, the article list, then the quantity archive,
 * and each URL carries Session.id_mag and the machine fingerprint. Article rows are held in memory
 * and written only if at least one arrived. Quantities are applied after that write, so they
 * update the new rows. Progress goes to the statusOperacije and statusMreze labels, successful
 * stages stamp Session sync times, and exceptions are logged into the json table with the URL
 * being processed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using MetroFramework;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cyrillic.Convert;
using System.Net;
using QRCoder;
using System.Text;
using System.Drawing.Printing;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO.Compression;
using ixvinix;
using System.Media;

namespace ixvinix
{
    public partial class MainForm : KryptonForm
    {
        private void sinhronizujeSveArtikleToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // url is reassigned before each stage, so both error handlers log the URL of the stage
            // that was last started; an exception in this first download skips both article and
            // quantity sync.
            string url = string.Format("{0}/responseErasedArt/{1}/{2}", myClass.server_address, Session.id_mag, FingerPrint.Value());
            // This since-value goes into both the article and the quantity requests and is never
            // changed here. Session.last_sync_art is not used in the URLs, so each run sends the
            // same value.
            string last_sync_art = "1917-01-01 10:10:10";
            try
            {
                // When the flag is false nothing is downloaded, only the offline status is set,
                // and no message box appears.
                if (Session.check_net_connect)
                {
                    statusOperacije.Text = "Sinhronizacija artikala je započeta " + DateTime.Now.ToString("HH:mm:ss");
                    var json = new WebClient().DownloadString(url);
                    dynamic data_erased = JsonConvert.DeserializeObject(json);
                    // Counts buffered article rows; it decides whether the table is replaced and
                    // whether Session.last_sync_art advances, and is reused later for the quantity
                    // count.
                    Double brojac = 0d;
                    url = string.Format("{0}/responseArt/{1}/{2}/{3}", myClass.server_address, Session.id_mag, last_sync_art, FingerPrint.Value());

                    json = new WebClient().DownloadString(url);
                    dynamic data = JsonConvert.DeserializeObject(json);

                    // Besides emptying the table, resets the sqlite_sequence counter that SQLite
                    // keeps for the table's AUTOINCREMENT key, so numbering restarts.
                    string upit = @"  Delete from artikli; UPDATE sqlite_sequence SET seq = 0 WHERE name = 'artikli'; ";

                    // The delete runs in the insert transaction below, so an empty download or a
                    // failed insert leaves the table as it was.
                    statusOperacije.Text = "upis art";
                    // Parameters p0 to p13 are bound by index from each row array, so this column
                    // list and the array order at the Add call must stay in step.
                    string upit_ins_art = @" Insert into artikli (id_art, sifra, barcode, naziv_artikla, dopunski_naziv, cena, jm, nazivStope, naziv_podgrupe, naziv_grupe, id_p_stope, procenat_stope, roba, kolicina) values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, :p12, :p13); ";
                    List<object[]> redovi_art = new List<object[]>();
                    // Items are only buffered here, so an exception while reading any item happens
                    // before the database is touched.
                    foreach (var item in data.data)
                    {
                        string id_art = ((string)item.id_art);
                        string sifra = ((string)item.sifra);
                        string barcode = ((string)item.barcode);
                        string jm = ((string)item.jm);
                        string cena = ((string)item.cena);
                        string nazivStope = ((string)item.nazivStope);
                        try
                        {
                            // Conversion errors are swallowed and the value stays as received.
                            nazivStope = nazivStope.ToSerbianCyrilic();
                        }
                        catch { }

                        string naziv_podgrupe = ((string)item.naziv_podgrupe);
                        string naziv_grupe = ((string)item.naziv_grupe);
                        string naziv_artikla = ((string)item.naziv_artikla);
                        string dopunski_naziv = ((string)item.dopunski_naziv);
                        string id_p_stope = ((string)item.id_p_stope);
                        string procenat_stope = ((string)item.procenat_stope);
                        string roba = ((string)item.roba);
                        double stanje = 0d;
                        try
                        {
                            // A missing or non-numeric stanje becomes 0 instead of aborting the
                            // sync: a null field takes the else branch, a failed cast takes the
                            // catch.
                            if ((item.stanje) != null)
                            {
                                stanje = (double)item.stanje;
                            }
                            else
                            {
                                stanje = 0d;
                            }
                        }
                        catch
                        {
                            stanje = 0d;
                        }
                        // Fourteen values in column order, so index i binds :p{i}; stanje is
                        // stored in kolicina.
                        redovi_art.Add(new object[] { id_art, sifra, barcode, naziv_artikla, dopunski_naziv, cena, jm, nazivStope, naziv_podgrupe, naziv_grupe, id_p_stope, procenat_stope, roba, stanje });
                        brojac++;
                        // Updating the label on every row shows a running count during the
                        // download.
                        statusOperacije.Text = brojac.ToString();


                    }
                    // With an empty download the table is left as it was and last_sync_art is not
                    // advanced.
                    if (brojac > 0d)
                    {
                        using (SQLiteConnection cnn = new SQLiteConnection(myClass.connStr))
                        {
                            cnn.Open();
                            // One transaction for the delete and all inserts keeps SQLite from
                            // committing once per row, and nothing is written unless every row succeeds.
                            var transaction = cnn.BeginTransaction();
                            SQLiteCommand brisanje = new SQLiteCommand(upit, cnn) { Transaction = transaction };
                            brisanje.ExecuteNonQuery();
                            foreach (object[] red in redovi_art)
                            {
                                SQLiteCommand command = new SQLiteCommand(upit_ins_art, cnn);
                                command.Transaction = transaction;
                                for (int i = 0; i < red.Length; i++)
                                {
                                    // Null fields are bound as empty strings, e.g. an item without
                                    // a barcode stores an empty string in barcode.
                                    command.Parameters.AddWithValue("p" + i, red[i] ?? "");
                                }
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                            cnn.Close();
                            statusOperacije.Text = "upisano " + brojac.ToString();
                        }

                    }


                    statusMreze.Text = "::: On line ::: ";
                    statusOperacije.Text = "Sinhronizacija artikala je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + brojac.ToString() + " artikala.";

                    // Taken after the article write has committed, so it records when the local
                    // table was last replaced.
                    string myDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    if(brojac > 0d) {
                        Session.last_sync_art = myDateTime;
                    }


                    // Sends the same fixed since-value, not Session.last_sync_art_q.
                    url = string.Format("{0}/responseCol/{1}/{2}/{3}", myClass.server_address, Session.id_mag, last_sync_art, FingerPrint.Value());


                    try
                    {
                        if (Session.check_net_connect)
                        {
                            statusOperacije.Text = "Sinhronizacija količina artikala je započeta " + DateTime.Now.ToString("HH:mm:ss");

                            json = new WebClient().DownloadString(url);

                            dynamic data_q = JsonConvert.DeserializeObject(json);

                            string zipDataBase64 = ((string)data_q.zip_data);

                            string checksum = ((string)data_q.checksum);

                            // Throws on a missing or malformed payload, which the catch below
                            // logs. The article table keeps its new contents, because its
                            // transaction has already committed.
                            byte[] zipData = Convert.FromBase64String(zipDataBase64);

                            string jsonData = "";

                            brojac = 0d;

                            // The received checksum must equal the computed one exactly (ordinal
                            // string comparison) before anything is unzipped; otherwise nothing is
                            // written.
                            string calculatedChecksum = CalculateChecksum(zipData);

                            if (checksum == calculatedChecksum)
                            {

                                // Dekompresija json data

                                using (var zipStream = new MemoryStream(zipData))
                                {
                                    using (var archive = new ZipArchive(zipStream))
                                    {
                                        // jsonData is overwritten for each entry, so only the last
                                        // entry's text is parsed; with no entries it stays empty.
                                        foreach (var entry in archive.Entries)
                                        {
                                            using (var extractStream = new StreamReader(entry.Open()))
                                            {
                                                jsonData = extractStream.ReadToEnd();
                                            }
                                        }
                                    }
                                }

                                // Parsirajte Data niz iz JSON objekta


                                dynamic parsedData = JsonConvert.DeserializeObject<dynamic>(jsonData);

                                dynamic decodedData = parsedData.data;
                                dynamic decodedOriginalData = decodedData.original;
                                // Items come from data.original in the unzipped JSON. The dynamic
                                // token is turned back into text with ToString so it can be
                                // deserialized as a typed list.
                                List<art_items> artItemsList = JsonConvert.DeserializeObject<List<art_items>>(decodedOriginalData.ToString());

                                upit = " update artikli set kolicina = :kolicina where id_art = :id_art; ";
                                // From here brojac holds the quantity item count, which the status
                                // text and the last_sync_art_q stamp use.
                                brojac = artItemsList.Count;
                                if (brojac > 0d)
                                {
                                    using (SQLiteConnection cnn = new SQLiteConnection(myClass.connStr))
                                    {
                                        cnn.Open();
                                        var transaction = cnn.BeginTransaction();
                                        foreach (art_items art_item in artItemsList)
                                        {
                                            SQLiteCommand command = new SQLiteCommand(upit, cnn);
                                            command.Transaction = transaction;
                                            // Null values are bound as empty strings. An id_art
                                            // with no matching article updates zero rows without
                                            // error.
                                            command.Parameters.AddWithValue("kolicina", art_item.stanje ?? "");
                                            command.Parameters.AddWithValue("id_art", art_item.id_art ?? "");
                                            command.ExecuteNonQuery();
                                        }
                                        transaction.Commit();
                                        cnn.Close();

                                    }

                                }
                                statusMreze.Text = "::: On line ::: ";
                                statusOperacije.Text = "Sinhronizacija količina artikala je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + brojac.ToString() + " artikala.";

                                myDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


                                if (brojac > 0d)
                                {
                                    // Only a non-empty, checksum-verified payload advances this
                                    // stamp.
                                    Session.last_sync_art_q = myDateTime;
                                }
                            }
                            else
                            {
                                statusMreze.Text = "::: On line ::: ";
                                // A mismatch writes nothing and leaves Session.last_sync_art_q
                                // unchanged.
                                statusOperacije.Text = "Sinhronizacija količina artikala nije odrađena zbog greške u prenosu. Ponovna sinhronizacija za 180s.";

                            }

                        }
                        else
                        {
                            statusMreze.Text = "::: Off line ::: ";
                            statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
                        }
                    }
                    catch (Exception err)
                    {
                        // Exceptions in the quantity stage end here. The committed article
                        // replacement stays, and the message box below is still shown.
                        Console.WriteLine(err.ToString());
                        upit = "";
                        try
                        {
                            using (SQLiteConnection cnn = new SQLiteConnection(myClass.connStr))
                            {
                                upit = " insert into json (name) values (:name); ";
                                cnn.Open();
                                SQLiteCommand command = new SQLiteCommand(upit, cnn);
                                // The logged text is the quantity URL followed by the exception
                                // message.
                                command.Parameters.AddWithValue("name", url + " error code: " + err.Message);
                                SQLiteDataReader sqlite_datareader = command.ExecuteReader();
                                sqlite_datareader.Close();
                            }
                        }
                        catch { }
                    }

                    // Shows the last status text that was set. After a quantity-stage exception
                    // that is the quantity start message, because that catch does not update the
                    // label.
                    MessageBox.Show(statusOperacije.Text, "zendaLor.live", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }
                else
                {
                    statusMreze.Text = "::: Off line ::: ";
                    statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.ToString());
                // Reached for exceptions in the erased or article download, in parsing, or in the
                // insert transaction. No message box is shown on this path.
                statusOperacije.Text = "Sinhronizacija artikala nije odrađena zbog greške: " + err.Message;
                try
                {
                    using (SQLiteConnection cnn = new SQLiteConnection(myClass.connStr))
                    {
                        string upit = " insert into json (name) values (:name); ";
                        cnn.Open();
                        SQLiteCommand command = new SQLiteCommand(upit, cnn);
                        command.Parameters.AddWithValue("name", url + " error code: " + err.Message);
                        // Any error while logging is swallowed, so the handler itself does not
                        // throw.
                        SQLiteDataReader sqlite_datareader = command.ExecuteReader();
                        sqlite_datareader.Close();
                    }
                }
                catch { }
            }



        }
    }
}
