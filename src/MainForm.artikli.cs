/*
 * Brings the local SQLite artikli table in line with the server for the current shop, in two
 * phases. First it fetches the products erased on the server and deletes them locally. Then it
 * fetches the products changed since Session.last_sync_art, deletes those rows and inserts fresh
 * copies. Both server replies are read as dynamic JSON with a data array whose items carry id_art.
 * Deletes are sent in batches of up to 301 ids, using placeholders :id0, :id1, and so on, which
 * AddIdParameters fills by list position. Progress is shown in statusOperacije and statusMreze,
 * and an uncaught error is stored in the json table together with the last requested URL.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net;
using System.Net.Sockets;
using ComponentFactory.Krypton.Toolkit;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using Devart.Data.SQLite;
using Cyrillic.Convert;
using System.Net.Http;
using System.Drawing.Printing;


namespace ixvinix
{
    public partial class MainForm : KryptonForm
    {

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Binds parameters named id0, id1, and so on by position in ids, so the placeholder :id{i}
        /// in the statement must have been appended for ids[i]; a null id binds DBNull.
        /// </summary>
        private static void AddIdParameters(SQLiteCommand command, List<string> ids)
        {
            for (int i = 0; i < ids.Count; i++)
            {
                command.Parameters.Add(new SQLiteParameter("id" + i, (object)ids[i] ?? DBNull.Value));
            }
        }

        private void sync_art()
        {
            // Built before the try so the catch can log it; an exception thrown while building it
            // is not handled by this method.
            string url = string.Format("{0}/responseErasedArt/{1}/{2}", myClass.server_address, Session.id_mag, FingerPrint.Value());



            try
            {
                // When Session.check_net_connect is false, no request is made and only the offline
                // messages are shown.
                if (Session.check_net_connect)
                {
                    statusOperacije.Text = "Sinhronizacija artikala je započeta " + System.DateTime.Now.ToString("HH:mm:ss");

                    // A failed download or unparsable reply here is not covered by the inner try
                    // and goes to the outer catch, which logs the responseErasedArt URL.
                    String json = new System.Net.WebClient().DownloadString(url);
                    dynamic robj = JsonConvert.DeserializeObject(json);
                    int ic = 0;
                    string sql_z = " Delete from artikli ";
                    List<string> ids = new List<string>();
                    bool first = true;
                    // This try has an empty catch, so a failure in the erased-product deletes (a
                    // reply without data, a database error) is swallowed and the changed-product
                    // phase still runs; batches that already ran stay deleted.
                    try
                    {
                        foreach (var item in robj.data)
                        {
                            string id = item.id_art;
                            if (first)
                            {
                                // The first id of a batch opens the where clause and later ids are
                                // joined with or, giving e.g. where id_art = :id0 or id_art =
                                // :id1.
                                sql_z += string.Format(" where id_art = :id{0} ", ic);
                                first = false;
                            }
                            else
                            {
                                sql_z += string.Format(" or id_art = :id{0} ", ic);
                            }
                            ids.Add(id);

                            ic++;
                            // ic is checked after the increment: with 301 ids the statement holds
                            // :id0 to :id300 and runs once; with 302 ids the last id starts a new
                            // batch as :id0.
                            if (ic > 300)
                            {
                                // Each erased batch opens its own connection with no explicit
                                // transaction, so batches take effect independently of each other.
                                using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                                {
                                    myConnection.Open();
                                    SQLiteCommand myCommand = new SQLiteCommand(sql_z, myConnection);
                                    AddIdParameters(myCommand, ids);
                                    SQLiteDataReader myReader;
                                    myReader = myCommand.ExecuteReader();
                                    myReader.Close();
                                    myReader = null;
                                    // resetujemo varijable
                                    ic = 0;
                                    sql_z = " Delete from artikli ";
                                    ids.Clear();
                                    first = true;
                                }
                            }

                        }

                        // This guard matters because sql_z with no where clause would delete every
                        // row of artikli.
                        if (ic > 0)
                        {
                            using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                            {
                                myConnection.Open();
                                SQLiteCommand myCommand = new SQLiteCommand(sql_z, myConnection);
                                AddIdParameters(myCommand, ids);
                                SQLiteDataReader myReader;
                                myReader = myCommand.ExecuteReader();
                                myReader.Close();
                                myReader = null;
                            }
                        }



                    } catch { }

                    // After the last erased batch ic still holds that batch's count; resetting it
                    // makes the changed-product placeholders start again at :id0, matching ids
                    // indexes.
                    ic = 0;

                    // iduci put uzimamo nove artikle 
                    url = string.Format("{0}/responseArt/{1}/{2}/{3}", myClass.server_address, Session.id_mag, Session.last_sync_art, FingerPrint.Value());

                    // The timestamp is local clock time taken before the change list is requested.
                    // It becomes the lower bound for the next responseArt request, so a product
                    // changed while this pass runs is asked for again.
                    string lsa = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // A failure here also skips the rest and reaches the outer catch, which logs
                    // the responseArt URL.
                    json = new System.Net.WebClient().DownloadString(url);

                    robj = JsonConvert.DeserializeObject(json);

                    // prvo bih obrisao artikle iz tabele. Radi ažuriranja. Znači briším prvo pa ubacujem
                    sql_z = " Delete from artikli ";
                    // The final erased batch does not clear ids or first, so both are reset before
                    // new placeholders are appended.
                    ids.Clear();
                    first = true;
                    // The deletes and the inserts below share one connection and one transaction,
                    // committed only after the last row succeeds; an exception skips Commit, so the
                    // deleted products come back and none of this pass's inserts are committed.
                    using (SQLiteConnection insConnection = new SQLiteConnection(myClass.connStr))
                    {
                    insConnection.Open();
                    SQLiteTransaction insTransaction = insConnection.BeginTransaction();
                    // Every changed id is deleted before the inserts, so a product that already
                    // exists locally has its old row replaced instead of duplicated.
                    foreach (var item in robj.data)
                    {
                        string id = item.id_art;

                        if (first)
                        {
                            sql_z += string.Format(" where id_art = :id{0} ", ic);
                            first = false;
                        }
                        else
                        {
                            sql_z += string.Format(" or id_art = :id{0} ", ic);
                        }
                        ids.Add(id);

                        ic++;
                        // Same 301-id batching as the erased phase, but each command joins the
                        // shared transaction.
                        if (ic > 300)
                        {
                            {
                                SQLiteCommand myCommand = new SQLiteCommand(sql_z, insConnection) { Transaction = insTransaction };
                                AddIdParameters(myCommand, ids);
                                SQLiteDataReader myReader;
                                myReader = myCommand.ExecuteReader();
                                myReader.Close();
                                myReader = null;

                                // resetujemo varijable
                                ic = 0;
                                sql_z = " Delete from artikli ";
                                ids.Clear();
                                first = true;
                            }
                        }
                    }
                    // As before, this guard prevents an unfiltered delete when the last batch is
                    // empty.
                    if (ic > 0)
                    {
                        {
                            SQLiteCommand myCommand = new SQLiteCommand(sql_z, insConnection) { Transaction = insTransaction };
                            AddIdParameters(myCommand, ids);
                            SQLiteDataReader myReader;
                            myReader = myCommand.ExecuteReader();
                            myReader.Close();
                            myReader = null;
                        }
                    }


                    // sada vratimo brojač na nulu
                    ic = 0;
                    // From here ic counts inserted rows, and that count is the figure reported at
                    // the end.
                    statusOperacije.Text = "upis art";
                    string sql = " Insert into artikli (id_art, sifra, barcode, naziv_artikla, dopunski_naziv, cena, jm, nazivStope, naziv_podgrupe, naziv_grupe, id_p_stope, procenat_stope, roba, kolicina) values (:id_art, :sifra, :barcode, :naziv_artikla, :dopunski_naziv, :cena, :jm, :nazivStope, :naziv_podgrupe, :naziv_grupe, :id_p_stope, :procenat_stope, :roba, :kolicina) ";
                    // Walks the same data array a second time, now inserting one row per item.
                    foreach (var s in robj.data)
                    {
                        string id_art = s.id_art;
                        string sifra = s.sifra;
                        string naziv_artikla = s.naziv_artikla;
                        string dopunski_naziv = s.dopunski_naziv;
                        string cena = s.cena;
                        string jm = s.jm;
                        string nazivStope = s.nazivStope;
                        try
                        {
                            // If the conversion throws, nazivStope keeps the value received from
                            // the server.
                            nazivStope = nazivStope.ToSerbianCyrilic();
                        }
                        catch { }
                        string naziv_podgrupe = s.naziv_podgrupe;
                        string naziv_grupe = s.naziv_grupe;
                        string id_p_stope = s.id_p_stope;
                        string procenat_stope = s.procenat_stope;
                        string barcode = s.barcode;
                        string roba = s.roba;
                        double stanje = 0;
                        try
                        {
                            // A null stanje gives 0. A value that cannot be bound to double throws
                            // at run time and is caught below, also giving 0.
                            if (s.stanje != null)
                            {
                                stanje = s.stanje;
                            }
                            else
                            {
                                stanje = 0;
                            }
                        }
                        catch
                        {
                            stanje = 0;
                        }
                        // A new command per row runs on the shared connection; setting Transaction
                        // puts every insert in the same commit.
                        SQLiteCommand insCommand = new SQLiteCommand(sql, insConnection);
                        insCommand.Transaction = insTransaction;
                        // Text columns receive an empty string for a missing value, while id_art,
                        // cena, id_p_stope, procenat_stope and roba receive DBNull.
                        insCommand.Parameters.Add(new SQLiteParameter("id_art", (object)id_art ?? DBNull.Value));
                        insCommand.Parameters.Add(new SQLiteParameter("sifra", sifra ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("barcode", barcode ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("naziv_artikla", naziv_artikla ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("dopunski_naziv", dopunski_naziv ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("cena", (object)cena ?? DBNull.Value));
                        insCommand.Parameters.Add(new SQLiteParameter("jm", jm ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("nazivStope", nazivStope ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("naziv_podgrupe", naziv_podgrupe ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("naziv_grupe", naziv_grupe ?? string.Empty));
                        insCommand.Parameters.Add(new SQLiteParameter("id_p_stope", (object)id_p_stope ?? DBNull.Value));
                        insCommand.Parameters.Add(new SQLiteParameter("procenat_stope", (object)procenat_stope ?? DBNull.Value));
                        insCommand.Parameters.Add(new SQLiteParameter("roba", (object)roba ?? DBNull.Value));
                        insCommand.Parameters.Add(new SQLiteParameter("kolicina", stanje));
                        insCommand.ExecuteNonQuery();
                        ic++;
                        // The label shows the running count after each insert.
                        statusOperacije.Text = ic.ToString();
                    }
                    // Reached only if every insert succeeded; the batch deletes and inserts become
                    // visible together here.
                    insTransaction.Commit();
                    insConnection.Close();
                    if (ic > 0)
                    {
                        statusOperacije.Text = "upisano " + ic.ToString();
                    }
                    }

                    statusMreze.Text = "::: On line ::: ";
                    // ic is the inserted count, so a pass with no changed products reports 0.
                    statusOperacije.Text = "Sinhronizacija artikala je zavrčena " + System.DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + ic.ToString() + " artikala.";
                    // last_sync_art advances only when at least one row was inserted. An empty
                    // list or an error keeps the old lower bound, so the next request starts from
                    // the same point.
                    if(ic > 0)
                    {
                        Session.last_sync_art = lsa;
                    }
                }
                else
                {
                    statusMreze.Text = "::: Off line ::: ";
                    statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";
                }
            }
            catch (Exception er)
            {
                // url holds whichever address was assigned last, so the log shows which phase
                // failed.
                Console.WriteLine(er.ToString());
                statusOperacije.Text = "Sinhronizacija artikala nije odrađena zbog greške: " + er.Message;

                // A failure while writing the error row is swallowed, leaving only the console
                // output and the status text.
                try
                {
                    using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                    {
                        string sql = " insert into json (name) values (:name); ";

                        myConnection.Open();
                        SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                        myCommand.Parameters.Add(new SQLiteParameter("name", url + " error code: " + er.Message));
                        SQLiteDataReader myReader;
                        myReader = myCommand.ExecuteReader();
                        myReader.Close();

                    }

                }
                catch
                {

                }
            }
        }




    }
}
