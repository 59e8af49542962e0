/*
 * Cancels an advance refund for the receipt whose id is in selectDG. The receipt's rows are copied
 * from st_racuni_view into the table named by serverName, an invoice of type 4 with transaction
 * type 0 is built that refers to the original invoice number and time, and it takes its payments
 * from the racuni row. The invoice is serialized to JSON and posted to myClass.path_api. Only a
 * response carrying sdcDateTime leads to saving through myVar.write_invoice, flagging both rows
 * and printing. The form fields _invoiceType, IznosRacuna, verificationUrl, verificationQRCode and
 * journal are set along the way, and the grid search runs again at the end in every case.
 */
using Devart.Data.SQLite;
using Newtonsoft.Json;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using QRCoder.Exceptions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text.Json;
using ComponentFactory.Krypton.Toolkit;

namespace ixvinix
{
    public partial class avansni_racuni : KryptonForm
    {
        #region postavljanje V PFR

        /// <summary>
        /// Cancels the refund of an advance (offered when the selected receipt's advance chain holds
        /// one). It copies the selected receipt's rows into the temp table, sends an advance sale
        /// that refers to it with its payments, stores the signed result, flags both invoices and
        /// prints.
        /// </summary>
        private void odradi_refundaciju_ponistenja()
        {
            // The temp table is prepared before anything is inserted into it; the rows copied
            // below go into the table named by serverName.
            kreirajTempTabelu();
            string ref_racunBroj="";
            string ref_racunDT = "";
            string id_art = "";
          
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                // selectDG serves as the receipt id both here and in the later racuni lookup, so
                // both reads describe the same receipt.
                string sql = string.Format("select * from st_racuni_view where  id_racuna = {0}", selectDG);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                SQLiteDataReader red = cmd.ExecuteReader();
                sql = "";
                string estra2 = "";
                // All rows are written by one batched command, so every row needs its own set of
                // parameters; they are collected here and attached once after the loop.
                List<SQLiteParameter> parametri = new List<SQLiteParameter>();
                int brojReda = 0;
                while (red.Read())
                {
                    String sifra = red["sifra"].ToString();
                    String barCode = red["bar_code"].ToString();
                    String naziv = red["naziv"].ToString();
                    String kolicina = red["kolicina"].ToString();
                    String cena = red["prodajna_cena"].ToString();
                    String ukupno = red["ukupno"].ToString();
                    String vrednostStope = red["vrednost_stope"].ToString();
                    id_art = red["id_art"].ToString();
                    String id_p_stope = red["id_poreske_stope"].ToString();
                    String oznaka_stope = red["oznaka_stope"].ToString();
                    String jedinicaMere = red["jm"].ToString();
                    String roba = red["roba"].ToString();
                    String popust = red["popust"].ToString();
                    String cena_sa_popustom = red["cena_sa_popustom"].ToString();
                    String ukupno_sa_popustom = red["ukupno_sa_popustom"].ToString();
                    // ref_racunBroj and ref_racunDT keep the values of the last row read; if the
                    // view returns no rows they stay empty strings.
                    ref_racunBroj = red["invoiceNumber"].ToString();
                    // Only the first 19 characters of sdcDateTime are kept, and the fixed offset
                    // text is appended to them; a value shorter than 19 characters throws here.
                    ref_racunDT = red["sdcDateTime"].ToString().Substring(0, 19)+"+01:00";

                    // The per-row prefix keeps parameter names unique across the batch: row 0 uses
                    // @r0_sifra, row 2 uses @r2_sifra, and so on.
                    string p = "@r" + brojReda + "_";
                    estra2 += " insert into '"+ serverName + "' (" +
                        "sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt,  oznaka_stope, id_p_stope, jm, roba, popust, cena_sa_popustom, ukupno_sa_popustom) " + 
                        " values ( " + p + "sifra, " + p + "barCode, " + p + "naziv, " + p + "kolicina, " + p + "porez, " + p + "cena, " + p + "ukupno, " + p + "porezProc, " + p + "idArt, " + p + "oznaka_stope, " + p + "id_p_stope, " + p + "jm, " + p + "roba, " + p + "popust, " + p + "cena_sa_popustom, " + p + "ukupno_sa_popustom); ";
                    parametri.Add(new SQLiteParameter(p + "sifra", sifra));
                    parametri.Add(new SQLiteParameter(p + "barCode", barCode));
                    parametri.Add(new SQLiteParameter(p + "naziv", naziv));
                    // kolicina, popust, cena_sa_popustom and ukupno_sa_popustom are passed as the
                    // raw reader values, keeping their database type, while the other columns are
                    // passed as the strings read above.
                    parametri.Add(new SQLiteParameter(p + "kolicina", red["kolicina"]));
                    // The same tax-rate value fills both porez and porezProc.
                    parametri.Add(new SQLiteParameter(p + "porez", vrednostStope));
                    parametri.Add(new SQLiteParameter(p + "cena", cena));
                    parametri.Add(new SQLiteParameter(p + "ukupno", ukupno));
                    parametri.Add(new SQLiteParameter(p + "porezProc", vrednostStope));
                    parametri.Add(new SQLiteParameter(p + "idArt", id_art));
                    parametri.Add(new SQLiteParameter(p + "oznaka_stope", oznaka_stope));
                    parametri.Add(new SQLiteParameter(p + "id_p_stope", id_p_stope));
                    parametri.Add(new SQLiteParameter(p + "jm", jedinicaMere));
                    parametri.Add(new SQLiteParameter(p + "roba", roba));
                    parametri.Add(new SQLiteParameter(p + "popust", red["popust"]));
                    parametri.Add(new SQLiteParameter(p + "cena_sa_popustom", red["cena_sa_popustom"]));
                    parametri.Add(new SQLiteParameter(p + "ukupno_sa_popustom", red["ukupno_sa_popustom"]));
                    brojReda++;
                }
                red.Close();
                cmd = new SQLiteCommand(estra2, conn);
                cmd.Parameters.AddRange(parametri.ToArray());
                // The inserts run only after the reader over the view has been closed, on the same
                // open connection.
                red = cmd.ExecuteReader();
                red.Close();
            }

            Invoice racun1 = new Invoice();
            // The issue time is the local time with milliseconds and the local UTC offset, for
            // example in the form yyyy-MM-ddTHH:mm:ss.fff+hh:mm.
            string mojeVreme = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
            racun1.dateAndTimeOfIssue = mojeVreme;
            racun1.cashier = myVar.seekKasir();
            racun1.referentDocumentNumber = ref_racunBroj;
            // The cancellation is always sent as type 4 (advance), so only case 4 of the
            // switch below is ever taken.
            _invoiceType = 4; // 0 - normal, 1 - avans, 2 - konačan, 3 - korektivni, 4 - advance_refund
            // The reference time is taken from the original receipt's sdcDateTime, trimmed and
            // suffixed as above, and converted by myVar.ref_vreme.
            racun1.referentDocumentDT = myVar.ref_vreme(ref_racunDT);

            switch (_invoiceType)
            {
                case 0: //normal
                    racun1.invoiceType = 0;
                    break;
                case 1: // avansni
                    racun1.invoiceType = 1;
                    break;
                case 2: //konacni
                    racun1.invoiceType = 2;
                    break;
                case 3: // korektivni
                    racun1.invoiceType = 3;
                    break;
                case 4: // advance_refund || ponistenje
                    racun1.invoiceType = 4;
                    break;
            }

            // A sale (0): it undoes the refund, so the advance stands again; a refund here would
            // refund the advance a second time.
            racun1.transactionType = 0; //0 - sale, 1 refund
            racun1.invoiceNumber = "1124/1.1";
            racun1.buyerId = myClass.pib ?? "";

            // Every payment amount starts at zero, so a method missing from the racuni row adds no
            // payment below.
            double atC = 0,
            	   atK = 0,
            	   atCh = 0,
            	   atW = 0, 
            	   atV = 0,
            	   atM = 0,
            	   atO = 0;

            // The voucher number is not part of the request; it is only passed to write_invoice
            // when the result is saved.
            string atVN = "";
            double iznos = iznos_racuna();
            // This total is provisional; after a successful signing it is replaced by the
            // totalAmount the server returns.
            IznosRacuna = iznos;
            
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                string sql = string.Format("select * from racuni where  id = {0}", selectDG);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                SQLiteDataReader red = cmd.ExecuteReader();
                // The payment columns are read from the single racuni row whose id is selectDG.
                red.Read();
                atC = myVar.toDouble(red["_Cash"].ToString());
                atK = myVar.toDouble(red["_Card"].ToString());
                atCh = myVar.toDouble(red["_Check"].ToString());
                atW = myVar.toDouble(red["_Wire_Transfer"].ToString());
                atV = myVar.toDouble(red["_Voucher"].ToString());
                atM = myVar.toDouble(red["_Mobile_Money"].ToString());
                atO = myVar.toDouble(red["_Other"].ToString());
                atVN = red["Voucher_no"].ToString();
                red.Close();
                conn.Close();
            }

            // Only non-zero payment methods are copied, each rounded to 2 decimals and written with a
            // dot whatever the culture. Example: 1199.995 becomes "1200". Other (_Other) maps to
            // paymentType 0.
            List<Invoice.Payment> payment2 = new List<Invoice.Payment>();
            if (atC != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atC, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 1 });
            if (atK != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atK, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 2 });
            if (atCh != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atCh, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 3 });
            if (atW != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atW, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 4 });
            if (atV != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atV, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 5 });
            if (atM != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atM, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 6 });
            if (atO != 0)
                payment2.Add(new Invoice.Payment { Amount = Math.Round(atO, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), paymentType = 0 });

            racun1.payment = payment2;
            racun1.buyerId = myClass.pib ?? ""; //Posebno za virtuelnim kasama

            Invoice.Options options = new Invoice.Options();
            // These option values go into the request; the response's journal text is read and
            // stored later.
            options.OmitQRCodeGen = 1;
            options.OmitTextualRepresentation = 0;
            racun1.options = options;

            List<Invoice.Item> items = invoice_itemAvansPonistenjeRefundacije();
            racun1.items = items;

            // Cyrillic and other text stay literal; quotes and backslashes stay escaped.
            string stf = System.Text.Json.JsonSerializer.Serialize(racun1, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            // These removals match exact text, including the trailing comma, so they depend on the
            // serializer writing the property with no spaces and not as the last one.
            stf = stf.Replace("\"dateAndTimeOfIssue\":null,", ""); //Posebno za Virtuelnim kasama
            stf = stf.Replace("\"buyerCostCenterId\":\":\",", ""); //Posebno za Virtual POS

            bool potpisan = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            dynamic data = null;

            string url = myClass.path_api;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            data = myVar.sendDataToSrvPOSTAsync(stf, url);

            // A missing or failed response leaves data without sdcDateTime. Accessing it
            // dynamically throws, and that is caught here, so potpisan stays false and nothing is saved
            // or printed.
            try
            {
                if (data.sdcDateTime != null)
                    potpisan = true;
            }
            catch
            {

            }
            if (potpisan)
            {
                string tag = data.sdcDateTime;
                // The server time is rearranged by fixed positions, so it must have the form
                // MM?dd?yyyy?HH:mm:ss with at least 19 characters. toUpd becomes
                // yyyy-MM-ddTHH:mm:ss plus the fixed offset, and vrijeme_fisk becomes
                // MM.dd.yyyyTHH:mm:ss plus the offset again.
                string toUpd = tag.Substring(6, 4) + "-" + tag.Substring(0, 2) + "-" + tag.Substring(3, 2) + "T" + tag.Substring(11, 8) + "+01:00";
                string vrijeme_fisk = toUpd.Substring(5, 2) + "." + toUpd.Substring(8, 2) + "." + toUpd.Substring(0, 4) + "T" + toUpd.Substring(11, 8) + "+01:00";
                string requestedBy = data.requestedBy;
                string invoiceCounter = data.invoiceCounter;
                string invoiceCounterExtension = data.invoiceCounterExtension;
                string invoiceNumber = data.invoiceNumber;
                object taxItems = data.taxItems;
                // verificationUrl, verificationQRCode and journal are form fields, not locals, so
                // they stay set after this method returns.
                verificationUrl = data.verificationUrl;
                verificationQRCode = data.verificationQRCode;
                string messages = data.messages;
                string signedBy = data.signedBy;
                string signature = data.signature;
                string totalCounter = data.totalCounter;
                string transactionTypeCounter = data.transactionTypeCounter;
                string totalAmount = data.totalAmount;
                string taxGroupRevision = data.taxGroupRevision;
                string businessName = data.businessName;
                string tin = data.tin;
                string locationName = data.locationName;
                string address = data.address;
                string district = data.district;
                string mrc = data.mrc;
                string Ordinal_Number = data.Ordinal_Number;
                journal = data.journal;
                // Double quotes are removed from the journal text before it is stored.
                journal = journal.Replace("\"", "");
                IznosRacuna = myVar.toDouble(totalAmount);

                long ret_id = 0;
                try
                {
                    // The whole response object is handed to write_invoice together with the
                    // payment amounts and selectDG. A positive return value is taken as the id of
                    // the saved row.
                    ret_id = myVar.write_invoice(this, totalAmount, atC, atK, atCh, atW, atV, atM, atO, vrijeme_fisk, toUpd, invoiceNumber, atVN, data, _invoiceType, 0, selectDG);
                
                // ako je ovo odobravanej ili ponistenj racun update statusa za odobrenja ponistenja
                if (ret_id > 0)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                    {
                        conn.Open();
                        // Both the original receipt and the new one get ponistenje = 1; for
                        // example, with selectDG 12 and ret_id 40, rows 12 and 40 are updated.
                        string sql = string.Format("update racuni set ponistenje = 1 where id = {0} or id = {1}", selectDG, ret_id);
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                        SQLiteDataReader red = cmd.ExecuteReader();
                        red.Close();
                        conn.Close();
                    }
                }
                else
                    MessageBox.Show("Fiskalni račun je potpisan, ali nije sačuvan.", "eRacuni", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                }
                catch (Exception ex)
                {
                    // An exception from saving or flagging is only shown; printing below still
                    // goes ahead because it lies outside this try.
                    MessageBox.Show(ex.Message, "eRacuni", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // The page is printed on myClass.PrinterName and drawn by the printInvoice
                // handler.
                PrintDocument p = new PrintDocument();
                p.PrinterSettings.PrinterName = myClass.PrinterName;
                p.PrintPage += new PrintPageEventHandler(printInvoice);
                p.Print();
            }

            // The search is run again whether or not the invoice was signed, so the grid reflects
            // any new row and flags.
            seek_btn_Click(null, null);
        }

        #endregion
    }
}
