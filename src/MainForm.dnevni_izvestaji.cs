/*
 * Daily reports are read from the local SQLite table dnevni_izvestaji, each row whose
 * datum_sinhronizacije is still NULL is posted as JSON to the server's addInvoice endpoint, and
 * only the rows the server accepts are then stamped as synchronised. Reading and stamping share
 * one connection, and progress or errors are written to the statusOperacije label. Two static
 * helpers sit beside it: one returns an empty byte array and one turns bytes into an MD5 hex
 * string.
 */
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace ixvinix
{
    public partial class MainForm : KryptonForm
    {
        public static byte[] GetZipDataFromVariable()
        {
            // A new zero-length array is returned on every call.
            return new byte[0];
        }

        /// <summary>
        /// The MD5 digest is returned as lowercase hex.
        /// </summary>
        public static string CalculateChecksum(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hashBytes = md5.ComputeHash(data);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // "x2" gives two lowercase hex digits per byte, so byte 10 becomes "0a" and
                    // the 16-byte digest gives a 32-character string.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private void sync_dnevni_izvestaji()
        {
            try
            {
                // When there is no connection, nothing is read or sent and the status text is left
                // as it was.
                if (Session.check_net_connect == true)
                {
                    statusOperacije.Text = "Započeto slanje dnevnih izveštaja na server " + DateTime.Now.ToString("HH:mm:ss");

                    // This counts the rows the server accepted and is reported in the final status
                    // text.
                    int br = 0;

                    using (SQLiteConnection c = new SQLiteConnection(myClass.connStr))
                    {
                        c.Open();

                        // At most 100 unsent rows are handled per run, and the rest are left for
                        // later runs.
                        string str = "select * from dnevni_izvestaji where datum_sinhronizacije  IS NULL limit 100";

                        SQLiteCommand cmd = new SQLiteCommand(str, c);
                        SQLiteDataReader rdr = cmd.ExecuteReader();

                        // The query text is no longer needed, so str is reused to collect the
                        // update statements for the accepted rows.
                        str = "";
                        while (rdr.Read())
                        {
                            sync_dnevni d = new sync_dnevni();
                            // The fingerprint and warehouse id come from this machine and session,
                            // not from the stored row.
                            d.finger = FingerPrint.Value();
                            d.id_magacina = myVar.toInt(Session.id_mag);
                            d.id_kasira = myVar.toInt(rdr["id_kasira"].ToString());
                            d.datumKnjizenja = rdr["datumKnjizenja"].ToString();
                            d.prodavac = rdr["prodavac"].ToString();
                            d.datum = rdr["datum"].ToString();
                            d.opisKnjizenja = rdr["opisKnjizenja"].ToString();
                            d.zaduzenje = myVar.toDouble(rdr["zaduzenje"].ToString());
                            d.razduzenje = myVar.toDouble(rdr["razduzenje"].ToString());
                            d._Cash = myVar.toDouble(rdr["_Cash"].ToString());
                            d._Card = myVar.toDouble(rdr["_Card"].ToString());
                            d._Check = myVar.toDouble(rdr["_Check"].ToString());
                            d._Mobile_Money = myVar.toDouble(rdr["_Mobile_Money"].ToString());
                            d._Wire_Transfer = myVar.toDouble(rdr["_Wire_Transfer"].ToString());
                            d._Voucher = myVar.toDouble(rdr["_Voucher"].ToString());
                            d._Other = myVar.toDouble(rdr["_Other"].ToString());
                            d._prometRobe = myVar.toDouble(rdr["_prometRobe"].ToString());
                            d._prometUsluge = myVar.toDouble(rdr["_prometUsluge"].ToString());
                            d.godina = myVar.toInt(rdr["godina"].ToString());                            

                            // Cyrillic and + stay literal; a quote or backslash in a text keeps its escape.
                            string stringa = JsonSerializer.Serialize(
                               d, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

                            string url = myClass.server_address + "/addInvoice";
                            dynamic response = myVar.sendDataToSrvPOSTAsync(stringa, url, null);

                            // A row is marked synchronised only when the server answers "0100";
                            // any other result, or no answer (null), leaves datum_sinhronizacije
                            // NULL, so the row is picked up again on the next run.
                            if (response?.result == "0100")
                            {
                                // The timestamp is local time with its offset, e.g.
                                // 2024-03-05T14:07:09+01:00, or +02:00 in daylight saving.
                                string conv = "'" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz") + "'";

                                str += $"update dnevni_izvestaji set datum_sinhronizacije = {conv} where id = {rdr["id"].ToString()}; ";

                                br++;
                            }
                            else
                            {
                                // A null response prints an empty line.
                                Console.WriteLine((object)response?.result);
                            }
                        }
                        rdr.Close();

                        rdr = null;

                        // The collected updates run as one batch, and only after the reader is
                        // closed. When no row was accepted, no command is issued.
                        if (str.Length > 0)
                        {
                            cmd = new SQLiteCommand(str, c);
                            rdr = cmd.ExecuteReader();
                            rdr.Close();
                        }
                    }
                    statusOperacije.Text = "Sinhronizacija dnevnih izveštaja je zavrčena " + DateTime.Now.ToString("HH:mm:ss") + ". Sinhronizovano je " + br.ToString() + " dnevnih računa.";
                }
            }
            catch (Exception er)
            {
                // Any exception ends the run with this message. Updates that were collected but
                // not yet executed are lost, so those rows stay NULL and are sent again.
                statusOperacije.Text = "Slanje dnevnih izveštaja nije odrađeno zbog greške: " + er.Message;
            }

        }
    }
}
