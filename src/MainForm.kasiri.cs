/*
 * Refreshes the local list of cashiers from the server as part of MainForm. When the session
 * reports a network connection, it downloads a JSON list for the current store and device
 * fingerprint. It then deletes every local kasiri row whose id appears in that list and inserts
 * all received cashiers again, all on one SQLite connection. Status labels report the start, the
 * end with the count, the offline case or any error, and Session.last_sync_kasiri is stamped only
 * when at least one cashier arrived.
 */
using ComponentFactory.Krypton.Toolkit;
using MetroFramework;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using Devart.Data.SQLite;
using System.IO.Compression;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using ixvinix;
using System.Runtime.CompilerServices;

namespace ixvinix
{
    public partial class MainForm : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Runs on the caller's thread, network call included. Every exception is caught and shown
        /// in statusOperacije instead of propagating, and an error before the commit leaves
        /// statusMreze unchanged.
        /// </summary>
        private void sync_kasiri()
        {
            try
            {
                if (Session.check_net_connect)
                {
                    statusOperacije.Text = "Sinhronizacija kasira je započeta " + DateTime.Now.ToString("HH:mm:ss");

                    // The store id and the device fingerprint travel as path segments. The
                    // response must carry a data array whose items hold id_kasira and the other
                    // fields read below.
                    string url = string.Format("{0}/responseKasiri/{1}/{2}", myClass.server_address, Session.id_mag, FingerPrint.Value());
                    TimedWebClient wc = new TimedWebClient { Timeout = 5000 };
                    string njson = wc.DownloadString(url);

                    // Parsing is dynamic, so a missing or malformed data member shows up only as
                    // an exception in the loops, which the outer catch reports.
                    dynamic result = JsonConvert.DeserializeObject(njson);
                    // The deletes and the inserts share one connection and one transaction, so a
                    // failure anywhere rolls them all back and the stored cashiers stay.
                    using var conn = new SQLiteConnection(myClass.connStr);
                    conn.Open();
                    var transakcija = conn.BeginTransaction();
                    int i = 0;
                    // Removes only the rows whose ids are in the response, so local cashiers
                    // absent from the server stay. The ids are bound as parameters and never
                    // spliced into the SQL text.
                    string sql = " Delete from kasiri ";
                    bool jedan = true;
                    List<SQLiteParameter> parametri = new List<SQLiteParameter>();
                    foreach (var uk in result.data)
                    {
                        string idParam = "@id" + i.ToString();
                        // The first id gets WHERE and later ones get OR, giving for example where
                        // id = @id0 or id = @id1 or id = @id2.
                        if (jedan)
                        {
                            sql += string.Format(" where id = {0} ", idParam);
                            jedan = false;
                        }
                        else
                            sql += string.Format(" or id = {0} ", idParam);
                        string idKasira = Convert.ToString(uk.id_kasira);
                        parametri.Add(new SQLiteParameter(idParam, idKasira));
                        i++;
                        // The check runs after the increment, so a batch is sent once it holds 301
                        // ids. For 350 cashiers, one delete binds @id0 to @id300, then i restarts
                        // at 0 and the last 49 go out as @id0 to @id48 in the final delete.
                        if (i > 300)
                        {
                            {
                                var command = new SQLiteCommand(sql, conn);
                                foreach (SQLiteParameter p in parametri)
                                    command.Parameters.Add(p);
                                // The delete runs through ExecuteReader, and the reader is closed
                                // at once without reading any rows.
                                var dr = command.ExecuteReader();
                                dr.Close();
                                i = 0;
                                sql = " Delete from kasiri ";
                                jedan = true;
                                parametri = new List<SQLiteParameter>();
                            }
                        }
                    }
                    // Sends the leftover ids. When data is empty, i is 0 and no delete runs.
                    if (i > 0)
                    {
                        {
                            var command = new SQLiteCommand(sql, conn);
                            foreach (SQLiteParameter p in parametri)
                                command.Parameters.Add(p);
                            var dr = command.ExecuteReader();
                            dr.Close();
                        }
                    }

                    // The insert is flushed every 100 cashiers, so one statement binds at most 800
                    // parameters (eight per cashier), under SQLite's usual limit of 999.
                    i = 0;
                    parametri = new List<SQLiteParameter>();
                    // Rows are re-inserted from the same response, so each received cashier is
                    // written with the values the server sent.
                    string insSql = " Insert into kasiri (id, ime, korisnicko_ime, password, token_id, kasir, manager, dozvoljeno) values ";
                    string fullSql = insSql;
                    foreach (var uk in result.data)
                    {
                        string id = Convert.ToString(uk.id_kasira);
                        string ime = Convert.ToString(uk.ime_kasira);
                        string username = Convert.ToString(uk.korisnicko_ime);
                        string pass = Convert.ToString(uk.password);
                        string token = Convert.ToString(uk.token_id);
                        string kasir = Convert.ToString(uk.kasir);
                        string menadzer = Convert.ToString(uk.manager);
                        string dozvoljenKasir = Convert.ToString(uk.dozvoljen_kasir);
                        // Each cashier appends one values tuple followed by a comma, with every
                        // parameter name suffixed by i, for example @id3 through @dozvoljeno3 when
                        // i is 3.
                        fullSql +=
                            string.Format("( @id{0}, @ime{0}, @korisnicko{0}, @password{0}, @token{0}, @kasir{0}, @manager{0}, @dozvoljeno{0}),", i);
                        parametri.Add(new SQLiteParameter("@id" + i.ToString(), id));
                        parametri.Add(new SQLiteParameter("@ime" + i.ToString(), ime));
                        parametri.Add(new SQLiteParameter("@korisnicko" + i.ToString(), username));
                        parametri.Add(new SQLiteParameter("@password" + i.ToString(), pass));
                        parametri.Add(new SQLiteParameter("@token" + i.ToString(), token));
                        parametri.Add(new SQLiteParameter("@kasir" + i.ToString(), kasir));
                        parametri.Add(new SQLiteParameter("@manager" + i.ToString(), menadzer));
                        parametri.Add(new SQLiteParameter("@dozvoljeno" + i.ToString(), dozvoljenKasir));
                        i++;
                        // i keeps counting across batches, so the names stay unique and i ends as
                        // the number of cashiers received.
                        if (i % 100 == 0)
                        {
                            // Substring drops the comma after the last tuple before the batch
                            // runs.
                            var command = new SQLiteCommand(fullSql.Substring(0, fullSql.Length - 1), conn);
                            foreach (SQLiteParameter p in parametri)
                                command.Parameters.Add(p);
                            command.ExecuteNonQuery();
                            fullSql = insSql;
                            parametri = new List<SQLiteParameter>();
                        }
                    }
                    // Sends the remainder. For 350 cashiers, batches went out at 100, 200 and 300,
                    // and 350 % 100 = 50 rows remain. When the count is zero or an exact multiple
                    // of 100, nothing is left and this step is skipped.
                    if (i % 100 > 0)
                    {
                        fullSql = fullSql.Substring(0, fullSql.Length - 1);
                        {
                            var command = new SQLiteCommand(fullSql, conn);
                            foreach (SQLiteParameter p in parametri)
                                command.Parameters.Add(p);
                            var dr = command.ExecuteReader();
                            dr.Close();
                        }
                    }
                    // The commit is reached only after every delete and insert succeeded. An
                    // exception before it skips both the commit and the status update below.
                    transakcija.Commit();

                    statusMreze.Text = "::: On line ::: ";
                    statusOperacije.Text = "Sinhronizacija kasira je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + i.ToString() + " kasira.";
                    string lastSyncKasiri = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The stamp is kept only when at least one cashier was received. An empty
                    // response still reports success, with a count of 0.
                    if (i > 0)
                    {
                        Session.last_sync_kasiri = lastSyncKasiri;
                    }

                }
                else
                {
                    // Without a connection nothing is downloaded or changed locally, and only the
                    // status labels are updated.
                    statusMreze.Text = "::: Off line ::: ";
                    statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
                }
            }
            catch (Exception er) { statusOperacije.Text = "Sinhronizacija kasira nije odrađena zbog greške: " + er.Message; }
        }
    }
}
