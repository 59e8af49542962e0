/*
 * Pulls a list of rates from the server as JSON and writes it into the local SQLite table vta.
 * sync_vta reads the response's data array twice. The first pass builds a parameterised DELETE
 * that matches each id_stope. The second builds one multi-row INSERT, and AddParameter binds the
 * values for both statements. The form's status labels report the start time, the offline state or
 * the error text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using ixvinix;
using MetroFramework;
using System.Media;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using QRCoder;
using System.Text.Json;
using Cyrillic.Convert;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;


namespace ixvinix
{
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Replaces the local rows of table vta whose id_stope values come from the server's data
        /// array with the server's rows. Any failure, including network or JSON errors, is shown
        /// in the status bar.
        /// </summary>
        void sync_vta()
        {
            

            try
            {
                // When this is false, nothing is downloaded and the local table is left as it is.
                if (Session.check_net_connect)
                {

                    statusOperacije.Text = "Sinhronizacija poreskih stopa započeta " + DateTime.Now.ToString("HH:mm:ss");
                    string path;
                    // The URL is the server address, then the response_vta segment, then the value
                    // from FingerPrint.Value().
                    path = string.Format("{0}/response_vta/{1}", myClass.server_address,  FingerPrint.Value());
                    WebClient client;
                    client = new WebClient();
                    string json;
                    json = client.DownloadString(path);


                    // The loops below expect depRoot.data to hold objects with id_stope,
                    // procenat_stope and ime_stope. A response of any other shape throws, and the
                    // catch reports it.
                    var depRoot = JsonConvert.DeserializeObject(json)as dynamic;

                  

                    int broji = 0;


                    string sSQL_stope = " Delete from vta ";
                    List<object> ids = new List<object>();


                    bool first = true;
                    
                    foreach (var data in depRoot.data)
                    {
                        if (first)
                        {
                         
                            // Every row adds a numbered placeholder. For two rows the text becomes
                            // " Delete from vta  where id_stope = :id0  or id_stope = :id1 ", and
                            // ids holds the two values in the same order.
                            sSQL_stope += string.Format(" where id_stope = :id{0} ", broji);
                            first = false;

                           

                        }
                        else
                        {
                            sSQL_stope += string.Format(" or id_stope = :id{0} ", broji); 

                           

                        }

                        // The cast to JValue unwraps the JSON token to its plain value, so it can
                        // be bound as a parameter.
                        ids.Add(((JValue)data.id_stope).Value);
                        
                        broji++;
                    }


                    // The delete and the insert run on one connection in one transaction, so a
                    // failed insert rolls the delete back and the local rates stay.
                    using SQLiteConnection sqlC = new SQLiteConnection(myClass.connStr);
                    sqlC.Open();
                    SQLiteTransaction transakcija = sqlC.BeginTransaction();

                    // An empty data array adds no WHERE clause, so running the statement then
                    // would clear the whole table. The check skips it.
                    if (broji > 0)
                    {
                        {
                            SQLiteCommand sqlCmd;

                            SQLiteDataReader sqlDr;

                            sqlCmd = new SQLiteCommand(sSQL_stope, sqlC);

                            for (int i = 0; i < ids.Count; i++)
                            {
                                AddParameter(sqlCmd, "id" + i, ids[i]);
                            }


                            // The reader is closed at once, which leaves the connection free for
                            // the insert command.
                            sqlDr = sqlCmd.ExecuteReader();
                            sqlDr.Close();
                            sqlDr = null;

                        }
                    }

                    // The counter is reused for the insert. Its parameter names restart at 0 on a
                    // new command, so they cannot clash with the delete's names.
                    broji = 0;

                    string sSQL = " Insert into vta (id_stope, procenat_stope, ime_stope) values ";
                    List<object[]> rows = new List<object[]>();
                  


                    foreach (var data in depRoot.data)
                    {
                      
                        // For two rows this yields "( :id0, :procenat0, :ime0),( :id1, :procenat1,
                        // :ime1)," with one trailing comma.
                        sSQL += string.Format("( :id{0}, :procenat{0}, :ime{0}),", broji);
                        rows.Add(new object[] { ((JValue)data.id_stope).Value, ((JValue)data.procenat_stope).Value, ((JValue)data.ime_stope).Value });
                       
                       
                      
                      
                        broji++;
                    }
                    if (broji > 0)
                    {

                        // This drops the trailing comma so the VALUES list is valid SQL.
                        sSQL = sSQL.Substring(0, sSQL.Length - 1);
                        {
                            SQLiteCommand sqlComm = new SQLiteCommand(sSQL, sqlC);

                            for (int i = 0; i < rows.Count; i++)
                            {
                                AddParameter(sqlComm, "id" + i, rows[i][0]);
                                AddParameter(sqlComm, "procenat" + i, rows[i][1]);
                                AddParameter(sqlComm, "ime" + i, rows[i][2]);
                            }

                            SQLiteDataReader sqlDr = sqlComm.ExecuteReader();
                            sqlDr.Close();
                        }

                    }
                    // An empty data array still reaches this commit, with no statements run.
                    transakcija.Commit();




                }
                else
                {
                    statusMreze.Text = "::: Off line ::: ";
                    statusOperacije.Text = "Koristite off line verziju programa. Proverite što pre internet konekciju";


                }
            }
            catch (Exception er) { statusOperacije.Text = "Sinhronizacija poreskih stopa nije odrađena zbog greške: " + er.Message; }


        }

        /// <summary>
        /// Adds a named parameter to the command. A null value becomes DBNull.Value, so a JSON null
        /// is stored as SQL NULL.
        /// </summary>
        private static void AddParameter(SQLiteCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
