/*
 * Synchronizes the local dogovorene_cene price table with the server in two passes. First it
 * downloads the entries the server reports as deleted since Session.last_sync_pp and removes them
 * in batched DELETE scripts, each committed on its own. Then it downloads the changed entries and,
 * inside one transaction, deletes their old rows and inserts the new ones. Each statement is SQL
 * text built by concatenation, with every value quoted through ToSqlLiteral. Progress and errors
 * appear only in the statusOperacije and statusMreze labels, and nothing is downloaded when
 * Session.check_net_connect is false.
 */
using ComponentFactory.Krypton.Toolkit;
using Newtonsoft.Json;
using QRCoder;
using System;
using System.Dynamic;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Data.Common;

using System.Net.Http.Headers;

using System.Drawing.Printing;

using Devart.Data.SQLite;

namespace ixvinix;

public partial class MainForm : KryptonForm
{
    /// <summary>
    /// Turns a value into a SQL literal. Null becomes the bare keyword NULL, and anything else is
    /// quoted with embedded single quotes doubled, so a'b becomes 'a''b'. Numbers are quoted as
    /// well, so 5 becomes '5'.
    /// </summary>
    private static string ToSqlLiteral(object value)
    {
        if (value == null)
            return "NULL";
        return "'" + value.ToString().Replace("'", "''") + "'";
    }

    private void sync_agreedprices()
    {
        try
        {
            if (Session.check_net_connect)
            {
                statusOperacije.Text = "Sinhronizacija dogovorenih je započeta " + DateTime.Now.ToString("HH:mm:ss");
                // Both requests put the last sync marker and the machine fingerprint in the path,
                // and both replies are read from their JSON data array. This first request returns
                // the entries to remove.
                string url = string.Format("{0}/responsePPPriceDeleted/{1}/{2}", myClass.server_address, Session.last_sync_pp, FingerPrint.Value());
                using System.Net.WebClient wc = new System.Net.WebClient();
                string ls_json = wc.DownloadString(url);
                dynamic data = JsonConvert.DeserializeObject(ls_json);
                int records = 0;
                // Each batch is a self-contained script. The transaction opens here and COMMIT is
                // appended just before the script runs, so every flushed batch is committed
                // independently of the others.
                string commandText = " BEGIN TRANSACTION; Delete from dogovorene_cene ";
                bool first = true;
                foreach (dynamic el in data.data)
                {
                    // The first pair opens the WHERE clause and later pairs are joined with OR,
                    // giving where (a) or (b) or (c).
                    if (first)
                    {
                        commandText += string.Format(" where (id_art = {0} and id_pp = {1}) ", ToSqlLiteral(el.id_art), ToSqlLiteral(el.id_pp));
                        first = false;
                    }
                    else
                    {
                        commandText += string.Format(" or (id_art = {0} and id_pp = {1}) ", ToSqlLiteral(el.id_art), ToSqlLiteral(el.id_pp));
                    }
                    records++;
                    // A batch is flushed once it holds 301 conditions, so 650 deleted entries run
                    // as batches of 301, 301 and 48. After each flush the builder state is reset
                    // for the next batch.
                    if (records > 300)
                    {
                        commandText += "; COMMIT;";
                        using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                        {
                            conn.Open();
                            SQLiteCommand comm = new SQLiteCommand(commandText, conn);
                            // The script is executed through a reader that is closed at once,
                            // because it returns no rows.
                            SQLiteDataReader podaci = comm.ExecuteReader();
                            podaci.Close();
                            podaci = null;
                            records = 0;
                            commandText = " BEGIN TRANSACTION; Delete from dogovorene_cene ";
                            first = true;
                        }
                    }
                }
                // Flushes the leftover conditions. When the reply has no entries nothing runs,
                // because a bare Delete from dogovorene_cene would empty the whole table.
                if (records > 0)
                {
                    commandText += "; COMMIT;";
                    using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                    {
                        conn.Open();
                        SQLiteCommand comm = new SQLiteCommand(commandText, conn);
                        SQLiteDataReader podaci = comm.ExecuteReader();
                        podaci.Close();
                        podaci = null;
                    }
                }

                records = 0;
                url = string.Format("{0}/responsePPPrice/{1}/{2}", myClass.server_address, Session.last_sync_pp, FingerPrint.Value());
                ls_json = wc.DownloadString(url);
                data = JsonConvert.DeserializeObject(ls_json);

                // The deletes of the changed entries and their inserts run on one connection in one
                // transaction, so a failed insert rolls the deletes back and the old prices stay.
                using SQLiteConnection veza = new SQLiteConnection(myClass.connStr);
                veza.Open();
                SQLiteTransaction transakcija = veza.BeginTransaction();
                // Old rows for each changed id_art and id_pp pair are removed with the same
                // 301-condition batching. Here every batch shares the open transaction instead of
                // committing on its own.
                commandText = " Delete from dogovorene_cene ";
                first = true;
                foreach (dynamic el in data.data)
                {
                    if (first)
                    {
                        commandText += string.Format(" where (id_art = {0} and id_pp = {1}) ", ToSqlLiteral(el.id_art), ToSqlLiteral(el.id_pp));
                        first = false;
                    }
                    else
                    {
                        commandText += string.Format(" or (id_art = {0} and id_pp = {1}) ", ToSqlLiteral(el.id_art), ToSqlLiteral(el.id_pp));
                    }
                    records++;
                    if (records > 300)
                    {
                        {
                            SQLiteCommand comm = new SQLiteCommand(commandText, veza);
                            SQLiteDataReader podaci = comm.ExecuteReader();
                            podaci.Close();
                            podaci = null;
                            records = 0;
                            commandText = " Delete from dogovorene_cene ";
                            first = true;
                        }
                    }
                }
                if (records > 0)
                {
                    // Drops the trailing space after the last condition, which leaves the SQL
                    // unchanged.
                    commandText = commandText.Substring(0, commandText.Length - 1);
                    {
                        SQLiteCommand comm = new SQLiteCommand(commandText, veza);
                        SQLiteDataReader podaci = comm.ExecuteReader();
                        podaci.Close();
                        podaci = null;
                    }
                }
                // From here records counts inserted rows, and that is the number shown in the
                // final status message.
                records = 0;
                // insert
                commandText = " Insert into dogovorene_cene (id_art, id_pp, cena) values ";

                foreach (dynamic el in data.data)
                {
                    string id_art = (string)el.id_art;
                    string id_pp = (string)el.id_pp;
                    string cena = (string)el.cena;
                    // All changed entries go into one multi-row VALUES list with no batching. The
                    // trailing comma after the last tuple is trimmed before execution. A missing
                    // cena becomes NULL through the string cast and ToSqlLiteral.
                    commandText += string.Format("( {0},{1}, {2}),", ToSqlLiteral(id_art), ToSqlLiteral(id_pp), ToSqlLiteral(cena));
                    records++;
                }
                if (records > 0)
                {
                    commandText = commandText.Substring(0, commandText.Length - 1);
                    {
                        SQLiteCommand comm = new SQLiteCommand(commandText, veza);
                        SQLiteDataReader podaci = comm.ExecuteReader();
                        podaci.Close();
                        podaci = null;
                    }
                }
                // Commits the deletes and inserts of changed prices together. An empty reply
                // commits an empty transaction.
                transakcija.Commit();


                statusMreze.Text = "::: On line ::: ";
                statusOperacije.Text = "Sinhronizacija dogovorenih cena je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + records + " artikala.";

            }
            else //offline
            {
                statusMreze.Text = "::: Off line ::: ";
                statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";

            }
        }
        catch (Exception er) { statusOperacije.Text = "Sinhronizacija dogovorenih cena nije odrađena zbog greške: " + er.Message; }
    }
}
