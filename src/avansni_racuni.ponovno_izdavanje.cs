/*
 * Reissues a stored receipt, picked by selectDG, as a new fiscal invoice and sends it to the
 * server. The method reads the stored row and fills in the buyer and payment amounts; the amounts
 * come from the stored columns, their "Dat" counterparts or the form's text boxes. It then sets
 * the options, picks the item list, serializes everything to JSON and posts it to
 * myClass.path_api. Only when the reply carries sdcDateTime does it copy reply values into form
 * fields, print and save through myVar.write_invoice. A failed send ends the method with nothing
 * printed or saved.
 */
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ixvinix
{
    public partial class avansni_racuni : ComponentFactory.Krypton.Toolkit.KryptonForm
    {

        /// <summary>
        /// Builds the request in a fixed order: buyer and payment from the stored row, then payment
        /// lines, options and items. The JSON is posted, and a successful reply drives printing and
        /// saving. With the defaults, invoiceType is 2 and transactionType is 0, so the stored
        /// "Dat" amounts are used and the copy printout is chosen.
        /// </summary>
        private long rewrite_invoice(int invoiceType = 2, int transactionType = 0)
        {
            long rezultat = 0;

            // Set to 1 when the is_error box is checked; from then on the stored row is treated
            // like invoiceType 2 when amounts are chosen.
            int is_error_ = 0;

            Invoice newInvoice = new Invoice();
            newInvoice.cashier = myVar.seekKasir();

            newInvoice.invoiceType = invoiceType;
            // The field copy of the type decides the advance item list further down, and it is
            // passed to write_invoice.
            _invoiceType = invoiceType;

            newInvoice.invoiceNumber = "1124/1.1";
            newInvoice.transactionType = transactionType;
            _transactionType = transactionType.ToString();

            // Payment
            double pmtCash = 0;
            double pmtCard = 0;
            double pmtCheck = 0;
            double pmtWireTransfer = 0;
            double pmtVoucher = 0;
            double pmtMobileMoney = 0;
            double pmtOther = 0;

            // Read from the stored row and passed unchanged to write_invoice.
            string voucherNo = "";

            #region bazaPodataka


            // First connection: loads the stored receipt whose id is selectDG, and the reader
            // stays on that one row for the reads below.
            using (var conn = new SQLiteConnection(myClass.connStr))
            {

                conn.Open();

                string strSQL = "select * from racuni where id = :id";

                var cmd = new SQLiteCommand(strSQL, conn);
                cmd.Parameters.AddWithValue("id", selectDG);
                var reader = cmd.ExecuteReader();

                reader.Read();

                // PP 
                if (myVar.toDouble(reader["idPP"].ToString()) != 0)
                {
                    // A stored partner id gives the buyer through seekPibPP. A cost center is
                    // added only when the ID text is non-blank after trimming: prefix P and text "
                    // ab " give "P:ab".
                    newInvoice.buyerId = myVar.seekPibPP(reader["idPP"].ToString());
                    if (broj_legitimacije.Text.Trim().Length > 0) newInvoice.buyerCostCenterId = $"{prefix}:{broj_legitimacije.Text.Trim()}";
                }
                else
                {
                    if (prefix.Length > 0)
                    {
                        // Without a partner, the buyer comes from prefix and the upper-cased text.
                        // If prefix is empty, buyerId is left as it is.
                        string _PP = $"{prefix}:{broj_legitimacije.Text.Trim().ToUpper()}";
                        newInvoice.buyerId = _PP;
                    }
                }

                // Runs after the partner branches, so a checked error box always replaces any
                // buyer set there with "10:" plus myClass.pib.
                if (is_error.Checked)
                {
                    newInvoice.buyerId = $"10:{myClass.pib}";
                    is_error_ = 1;
                }

                // Payment
                pmtCash = myVar.toDouble(reader["_Cash"].ToString());
                pmtCard = myVar.toDouble(reader["_Card"].ToString());
                pmtCheck = myVar.toDouble(reader["_Check"].ToString());
                pmtOther = myVar.toDouble(reader["_Other"].ToString());
                pmtWireTransfer = myVar.toDouble(reader["_Wire_Transfer"].ToString());
                pmtMobileMoney = myVar.toDouble(reader["_Mobile_Money"].ToString());
                pmtVoucher = myVar.toDouble(reader["_Voucher"].ToString());

                // Columns 10 and 4 are read by position, so they depend on the column order of
                // racuni.
                newInvoice.referentDocumentNumber = reader.GetString(10);

                // Each "Dat" column replaces its amount only when it is above zero. With _Cash 100
                // and _CashDat 80, cash becomes 80; with _CashDat 0, cash stays 100.
                if (invoiceType == 2 || is_error_ == 1)
                {
                    double pmtCashdat = myVar.toDouble(reader["_CashDat"]?.ToString() ?? "0");
                    pmtCash = pmtCashdat > 0 ? pmtCashdat : pmtCash;

                    double pmtCarddat = myVar.toDouble(reader["_CardDat"]?.ToString() ?? "0");
                    pmtCard = pmtCarddat > 0 ? pmtCarddat : pmtCard;

                    double pmtCheckdat = myVar.toDouble(reader["_CheckDat"]?.ToString() ?? "0");
                    pmtCheck = pmtCheckdat > 0 ? pmtCheckdat : pmtCheck;

                    double pmtOtherdat = myVar.toDouble(reader["_OtherDat"]?.ToString() ?? "0");
                    pmtOther = pmtOtherdat > 0 ? pmtOtherdat : pmtOther;

                    double pmtWire_Transferdat = myVar.toDouble(reader["_Wire_TransferDat"]?.ToString() ?? "0");
                    pmtWireTransfer = pmtWire_Transferdat > 0 ? pmtWire_Transferdat : pmtWireTransfer;

                    double pmtMobile_Moneydat = myVar.toDouble(reader["_Mobile_MoneyDat"]?.ToString() ?? "0");
                    pmtMobileMoney = pmtMobile_Moneydat > 0 ? pmtMobile_Moneydat : pmtMobileMoney;

                    double pmtVoucherdat = myVar.toDouble(reader["_VoucherDat"]?.ToString() ?? "0");
                    pmtVoucher = pmtVoucherdat > 0 ? pmtVoucherdat : pmtVoucher;
                }

                newInvoice.referentDocumentDT = reader.GetString(4);

                voucherNo = reader["Voucher_no"].ToString();

                // Split payment value 
                if (transactionType == 1 && invoiceType != 2)
                {
                    pmtCash = myVar.toDouble(iznos_gotovina.Text);
                    pmtCard = myVar.toDouble(iznos_kartica.Text);
                    pmtCheck = myVar.toDouble(iznos_cek.Text);
                    pmtWireTransfer = myVar.toDouble(iznos_virman.Text);
                    pmtVoucher = myVar.toDouble(iznos_vaucer.Text);
                    pmtOther = myVar.toDouble(drugo_iznos.Text);
                    pmtMobileMoney = 0;
                }
            }

            #endregion

            #region Payment

            // Only non-zero amounts are sent. Each is rounded to two decimals, for example 12.345
            // becomes "12.35" in the invariant culture. The numbers 0 to 6 are the payment type
            // codes written into the request.
            List<Invoice.Payment> payment = new List<Invoice.Payment>();

            // The test is != 0, so negative amounts are sent as well. The lines keep this order:
            // cash, card, check, wire, voucher, mobile, other.
            if (pmtCash != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCash, 2).ToString(CultureInfo.InvariantCulture), paymentType = 1 });
            if (pmtCard != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCard, 2).ToString(CultureInfo.InvariantCulture), paymentType = 2 });
            if (pmtCheck != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtCheck, 2).ToString(CultureInfo.InvariantCulture), paymentType = 3 });
            if (pmtWireTransfer != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtWireTransfer, 2).ToString(CultureInfo.InvariantCulture), paymentType = 4 });
            if (pmtVoucher != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtVoucher, 2).ToString(CultureInfo.InvariantCulture), paymentType = 5 });
            if (pmtMobileMoney != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtMobileMoney, 2).ToString(CultureInfo.InvariantCulture), paymentType = 6 });
            if (pmtOther != 0) payment.Add(new Invoice.Payment { Amount = Math.Round(pmtOther, 2).ToString(CultureInfo.InvariantCulture), paymentType = 0 });

            newInvoice.payment = payment;

            #endregion

            #region OptionQRTextual

            Invoice.Options optionQRTextual = new Invoice.Options();

            //dopuni za pdf ne stampacu 
            optionQRTextual.OmitQRCodeGen = 1;
            optionQRTextual.OmitTextualRepresentation = 0;

            newInvoice.options = optionQRTextual;

            #endregion

            #region popuni proizvode i prokale
            // Items default to invoice_item. They switch to invoice_itemAvans when this invoice is
            // type 4, or when the invoice two steps back in the reference chain is type 4.
            List<Invoice.Item> invitem = invoice_item();

            if (_invoiceType == 4) invitem = invoice_itemAvans();
            using (var conn = new SQLiteConnection(myClass.connStr))
            {

                conn.Open();

                // Follows the chain one step: the row whose invoiceNumber equals this invoice's
                // reference gives the next reference number. This lookup is outside the try, so an
                // exception here leaves the method.
                string strSQL = "select * from racuni where invoiceNumber = :invoiceNumber";

                var cmd = new SQLiteCommand(strSQL, conn);
                cmd.Parameters.AddWithValue("invoiceNumber", newInvoice.referentDocumentNumber);
                var reader = cmd.ExecuteReader();

                reader.Read();

                var referentniBroj = reader["referentDocumentNumber"].ToString();
                reader.Close();

                try
                {
                    // An empty reference ends the chain. Any exception in the second lookup is
                    // swallowed, and the items already chosen are kept.
                    if (referentniBroj.Length > 0)
                    {
                        strSQL = "select * from racuni where invoiceNumber = :invoiceNumber";

                        cmd = new SQLiteCommand(strSQL, conn);
                        cmd.Parameters.AddWithValue("invoiceNumber", referentniBroj);
                        reader = cmd.ExecuteReader();

                        reader.Read();

                        var referentniTip = myVar.toInt(reader["invoiceType"].ToString());

                        reader.Close();

                        if (referentniTip == 4) invitem = invoice_itemAvans();
                    }
                }
                catch { }
            }
            #endregion

            newInvoice.items = invitem;

            #region ostali detalji i poziv za formiranje Json fajla

            // Cyrillic and other text stay literal; quotes and backslashes stay escaped.
            string json = JsonSerializer.Serialize(newInvoice, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

            // String.Replace matches the exact text including the trailing comma. If the null date
            // were the last property, it would stay in the JSON.
            json = json.Replace("\"dateAndTimeOfIssue\":null,", "");

            // This test uses the untrimmed text, while the cost-center assignment trims it. A text
            // of only spaces therefore leaves a null buyerCostCenterId key in place.
            if (broj_legitimacije.Text.Length == 0)
            {
                json = json.Replace("\"buyerCostCenterId\":null,", "");
            }


            var _isOk = false;

            // The JSON is written through LogFailure before the call, whatever the outcome.
            myVar.LogFailure(json);
            // The reply is used as an object read by member name. The check below treats a missing
            // or null sdcDateTime, or any exception while reading it, as a failed send.
            var result = myVar.sendDataToSrvPOSTAsync(json, myClass.path_api);
            try
            {
                if (result.sdcDateTime != null) _isOk = true;
            }
            catch { }


            // When _isOk is false, nothing is printed or saved, and no message is shown.
            if (_isOk)
            {
                // Expects month at 0, day at 3, year at 6 and the time at 11. For example,
                // "03/15/2024 10:20:30" becomes "2024-03-15T10:20:30+01:00", always with a fixed
                // +01:00 offset.
                string sdcDateTime = result.sdcDateTime;
                sdcDateTime = sdcDateTime.Substring(6, 4) + "-" + sdcDateTime.Substring(0, 2) + "-" + sdcDateTime.Substring(3, 2) + "T" + sdcDateTime.Substring(11, 8) + "+01:00"; // racuni za online racune spasi!! obavezno
                // This rebuilds month.day.year plus the time from the ISO string. For example,
                // "2024-03-15T10:20:30+01:00" gives "03.15.2024T10:20:30+01:00".
                string _sdcDateTime = (sdcDateTime.Substring(5, 2) + "." + sdcDateTime.Substring(8, 2) + "." + sdcDateTime.Substring(0, 4) + sdcDateTime.Substring(10));

                string requestedBy = result.requestedBy; // naknadna prodaja u sklopu gostinskog racuna
                string invoiceCounter = result.invoiceCounter; // obavezno u slucaju prodaje za 
                string invoiceCounterExtension = result.invoiceCounterExtension; // naknadna prodaja u sklopu gostinskog racuna
                string invoiceNumber = result.invoiceNumber; // mozda za dokaz da je invoice verified 
                object taxItems = result.taxItems; // obavezno za i racunu 
                // verificationUrl, verificationQRCode and journal are form fields, not locals.
                // Like tmp_invoiceType below, they are assigned before printing starts.
                verificationUrl = result.verificationUrl; // za formiranje qr koda da li jeste ne
                verificationQRCode = result.verificationQRCode; // za formiranje qr koda da li jeste ne
                string messages = result.messages; // za ispis poruke 
                string signedBy = result.signedBy;
                string signature = result.signature;
                string totalCounter = result.totalCounter; // za stampu lokalni broj troskova 
                string transactionTypeCounter = result.transactionTypeCounter; // za stampu lokalni broj pazara
                string totalAmount = result.totalAmount;
                string taxGroupRevision = result.taxGroupRevision;
                string businessName = result.businessName;
                string tin = result.tin;
                string locationName = result.locationName;
                string address = result.address;
                string district = result.district;
                string mrc = result.mrc;
                string Ordinal_Number = result.Ordinal_Number;
                journal = result.journal;

                tmp_invoiceType = invoiceType;

                // ovde se inicira stampa; a printer failure is shown and the receipt still saved
                try
                {
                    // Type 2 prints through printInvoiceCopy and every other type through
                    // printInvoice, both on myClass.PrinterName.
                    if (invoiceType == 2)
                    {
                        PrintDocument p = new PrintDocument();
                        p.PrinterSettings.PrinterName = myClass.PrinterName;
                        p.PrintPage += new PrintPageEventHandler(printInvoiceCopy);
                        p.Print();
                    }
                    else
                    {
                        PrintDocument p = new PrintDocument();
                        p.PrinterSettings.PrinterName = myClass.PrinterName; //Name of the printer 
                        p.PrintPage += new PrintPageEventHandler(printInvoice);
                        p.Print();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // Saving happens after printing, also when the printer fails. The totals passed
                // here are the payment amounts as finally chosen above.
                long writtenInvoice = myVar.write_invoice(this, totalAmount, pmtCash, pmtCard, pmtCheck, pmtWireTransfer, pmtVoucher, pmtMobileMoney, pmtOther,
                                               _sdcDateTime, sdcDateTime, invoiceNumber,
                                               voucherNo, result, _invoiceType, transactionType, selectDG);
            }

            #endregion

            return rezultat;
        }
    }
}
