/*
 * Handles the buttons of the invoice review form for the invoice whose id is held in selectDG:
 * refunding or voiding a fiscal receipt, cancelling it in full, printing a copy, and starting the
 * e-invoice and delivery-note actions. Each printing path follows the same order.
 * kreirajTempTabelu creates a working table named by serverName, and rows from st_racuni are
 * inserted into it. rewrite_invoice is then called while the table holds those rows, and
 * obrisiTempTabelu removes it. Every database step opens its own SQLite connection from
 * myClass.connStr, and after a refund or cancellation odustani_Click clears the selection and
 * shows the invoice list again.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using Cyrillic.Convert;
using ComponentFactory.Krypton.Toolkit;
using System.Net.NetworkInformation;
using MetroFramework.Controls;
using MetroFramework;
using System.Globalization;
using XanderUI;
using Devart.Data.SQLite;
using System.Management;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Net.Http;
using Microsoft.Win32;
using System.Net.Http.Headers;

namespace ixvinix
    {
    public partial class pregled_racuna : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value is returned unchanged, and String.Format then
        /// writes it as an empty string.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Refunds the selected receipt. If the invoice's invoiceType is not 4, only the quantities
        /// typed into the grid are refunded, row by row. For type 4, every document in the chain of
        /// referenced invoices is refunded whole, and a copy of the newest invoice is printed
        /// afterwards.
        /// </summary>
        private void storniraj_Click(object sender, EventArgs e)
        {
            string pitanje = "Odštampati refundaciju računa?";
            // When is_error is checked, the prompt asks to void the fiscal receipt instead of
            // printing a refund; only the wording changes, and the steps below are the same.
            if ( is_error.Checked ) pitanje = "Poništiti fiskalni račun?";
            if (MessageBox.Show(pitanje, "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Every grid row is visited by index in the loop below, so this count bounds the
                // row access.
                long noviRedova = myVar.toInt(dgItems.RowCount.ToString());

                int refoundInvoice = 0;
                using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                {
                    myConnection.Open();
                    // selectDG is a number, so it is written straight into the query text. The
                    // invoiceType of the first matching row decides which refund path runs below.
                    string sql = String.Format("select * from racuni where  id = {0}", selectDG );
                    SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                    SQLiteDataReader myReader = myCommand.ExecuteReader();
                    myReader.Read();
                    refoundInvoice = myVar.toInt(myReader["invoiceType"].ToString());
                    myReader.Close();
                    myConnection.Close();
                }
                // The temp table must exist before any insert below targets serverName.
                kreirajTempTabelu();
                // Partial refund path: only grid rows with a nonzero refund quantity are copied
                // into the temp table.
                if (refoundInvoice != 4)
                {
                    bool getSelected = false;
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                    ci.NumberFormat.NumberDecimalSeparator = ".";

                    // For each row, column 0 holds the st_racuni item id, column 3 the sold
                    // quantity and column 4 the quantity to refund.
                    for (int i = 0; i < noviRedova; i++)
                    {
                        double kolicina = 0;
                        // If reading or converting the cell throws, the empty catch leaves
                        // kolicina at 0.
                        try {
                            kolicina = myVar.toDouble(dgItems.Rows[i].Cells[3].Value.ToString());
                        }
                        catch { };

                        double napraviRefound = 0;
                        try
                        {
                            // The sign of the typed refund is dropped, so -2 and 2 both mean two
                            // units; an empty or failing cell leaves 0.
                            napraviRefound = Math.Abs(myVar.toDouble(dgItems.Rows[i].Cells[4].Value.ToString()));
                        }
                        catch { };
                        // Unlike the two quantities, this read is not inside a try.
                        string sifra = dgItems.Rows[i].Cells[0].Value.ToString();
                        // The refund is capped at the sold quantity: sold 3 and typed 5 gives 3. A
                        // row whose sold quantity reads as 0 is therefore skipped by the next
                        // check, whatever was typed.
                        if (napraviRefound > kolicina) napraviRefound = kolicina;
                        if (napraviRefound != 0)
                        {
                            using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                            {
                                myConnection.Open();
                                // The item is found by its own st_racuni id from column 0, passed
                                // as a parameter rather than written into the query text.
                                string sql = "select * from st_racuni where id = @sifra";
                                SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                                myCommand.Parameters.AddWithValue("@sifra", sifra);
                                SQLiteDataReader myReader = myCommand.ExecuteReader();
                                myReader.Read();
            
                                // Builds one insert into the temp table named by {11}. Formatting
                                // with ci writes the numeric placeholders {3} and {6} with a dot,
                                // so a refund of 2 at prodajna_cena 149.9 stores kolicina 2 and
                                // ukupno 299.8. Cena {5} is the stored text, copied as it stands.
                                sql = string.Format( ci ," insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba"+
                                                        " ) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}',  '{12}',  '{13}'"+
                                                        "); ",
                                                                    escapeSql(myReader["sifra"].ToString()),            //-> [{0}] sifra
                                                                    escapeSql(myReader["bar_code"].ToString()),         //-> [{1}] barCode,
                                                                    escapeSql(myReader["naziv"].ToString()),            //-> [{2}] naziv,
                                                                    napraviRefound,                                     //-> [{3}] kolicina,
                                                                    escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{4}] porez,
                                                                    escapeSql(myReader["prodajna_cena"].ToString()),    //-> [{5}] cena,
                                                                    myVar.toDouble(myReader["prodajna_cena"].ToString()) * napraviRefound,    //-> [{6}] ukupno,
                                                                    escapeSql(myReader["vrednost_stope"].ToString()),   //-> [{7}] porezProc,
                                                                    escapeSql(myReader["id_art"].ToString()),           //-> [{8}] idArt,
                                                                    escapeSql(myReader["id_poreske_stope"].ToString()), //-> [{9}] id_p_stope,
                                                                    escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{10}] oznaka_stope,
                                                                    serverName,                                         //-> [{11}] serverName,
                                                                    escapeSql(myReader["jm"].ToString()),               //-> [{12}] jm,
                                                                    escapeSql(myReader["roba"].ToString())              //-> [{13}] roba
                                    );
                                // The lookup reader is closed before the insert is run on the same
                                // connection.
                                myReader.Close();

                                // The insert is run through ExecuteReader and its reader is closed
                                // at once, because no rows come back.
                                myCommand = new SQLiteCommand(sql, myConnection);
                                myReader = myCommand.ExecuteReader();
                                myReader.Close();

                                myConnection.Close();
                                // Records that at least one row reached the temp table, so a
                                // document is issued only when something was actually refunded.
                                getSelected = true;
                            }
                        }
                    }
                    if ( getSelected )
                    {
                        int transType = 0;
                        using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                        {
                            myConnection.Open();
                            // Reloads invoiceType of the selected invoice and passes it as the
                            // first argument of rewrite_invoice, with 1 as the second.
                            string sql = String.Format("select * from racuni where  id = {0}", selectDG );
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();
                            transType = myVar.toInt(myReader["invoiceType"].ToString());
                            refoundInvoice = transType;
                            myReader.Close();
                            myConnection.Close();
                        }
                        // Issues the refund while the temp table still holds the rows collected
                        // above. The table is removed only after this call.
                        rewrite_invoice(transType, 1);
                        obrisiTempTabelu();
                        // Resets the local copy of the type once the document has been issued.
                        refoundInvoice = 0;
                    }
                }
                else
                {
                    // Full refund path for invoiceType 4. Items are taken from every invoice in
                    // the reference chain, not from the grid.
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                    ci.NumberFormat.NumberDecimalSeparator = ".";

                    // Cursor through the chain. It starts at the selected invoice and moves to the
                    // invoice whose invoiceNumber equals the current referentDocumentNumber.
                    long invoiceForRefound = selectDG;

                    // Collects the insert statements for the whole chain, so nothing is written to
                    // the temp table until the last document has been reached.
                    String upiti = "";
                    bool getSelected = false;
                    using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                    {
                        myConnection.Open();
                        // Example: invoice id 10 refers to number 7-2, and invoice 7-2 has an
                        // empty reference. The first pass queues the rows of id 10 and moves to
                        // the id of 7-2. The second pass queues those rows, finds the empty
                        // reference and runs the batch. The loop ends only at a document with an
                        // empty referentDocumentNumber.
                        while (true)
                        {
                            string sql = String.Format("select * from racuni where id = {0}", invoiceForRefound );
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();

                            // Read before the reader is closed. An empty value marks the last
                            // document of the chain.
                            string nextMatId = myReader["referentDocumentNumber"].ToString();
                            
                            myReader.Close();


                            // Selects all item rows of the current invoice by id_racuna, rather
                            // than single items by their own id as in the partial path.
                            sql = String.Format("select * from st_racuni where id_racuna = {0}", invoiceForRefound);
                            myCommand = new SQLiteCommand(sql, myConnection);
                            myReader = myCommand.ExecuteReader();


                            while (myReader.Read())
                                {
                                // Each row of every invoice in the chain is copied with quantity 1
                                // and with the row's own total as both price and line total, so
                                // the rows of an invoice add up to that invoice's total.
                                upiti += string.Format( ci ," insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba "+
                                                    " ) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{12}', '{13}'"+
                                                    "); ",
                                                                escapeSql(myReader["sifra"].ToString()),            //-> [{0}] sifra
                                                                escapeSql(myReader["bar_code"].ToString()),         //-> [{1}] barCode,
                                                                escapeSql(myReader["naziv"].ToString()),            //-> [{2}] naziv,
                                                                1,                                                  //-> [{3}] kolicina,
                                                                escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{4}] porez,
                                                                myVar.toDouble(myReader["ukupno"].ToString()),      //-> [{5}] cena,
                                                                myVar.toDouble(myReader["ukupno"].ToString()),      //-> [{6}] ukupno,
                                                                escapeSql(myReader["vrednost_stope"].ToString()),   //-> [{7}] porezProc,
                                                                escapeSql(myReader["id_art"].ToString()),           //-> [{8}] idArt,
                                                                escapeSql(myReader["id_poreske_stope"].ToString()), //-> [{9}] id_p_stope,
                                                                escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{10}] oznaka_stope,
                                                                serverName,                                         //-> [{11}] serverName
                                                                escapeSql(myReader["jm"].ToString()),               //-> [{12}] jm,
                                                                escapeSql(myReader["roba"].ToString())              //-> [{13}] roba,
                                    );

                                }
                            myReader.Close();
                            myCommand = new SQLiteCommand(sql, myConnection);
                            myReader = myCommand.ExecuteReader();
                            myReader.Close();

                            // A non-empty reference means there is another document to walk to. An
                            // empty one means the chain is complete and the collected batch can
                            // run.
                            if (nextMatId.Length > 0)
                            {
                                // Looks up the referenced document by its invoice number, which is
                                // text, hence the quoting and escaping. Its own reference and id
                                // become the next step of the walk.
                                sql = string.Format("select * from racuni where invoiceNumber = '{0}'", escapeSql(nextMatId) );
                                myCommand = new SQLiteCommand(sql, myConnection);
                                myReader = myCommand.ExecuteReader();
                                myReader.Read();
                                nextMatId = myReader["referentDocumentNumber"].ToString();
                                // The next pass of the loop reads this id, so the item query above
                                // then targets the referenced invoice.
                                invoiceForRefound = myVar.toInt64(myReader["id"].ToString());
                                myReader.Close();
                            }
                            else
                            {
                                // All inserts collected in upiti run here as one multi-statement
                                // command against the temp table named by serverName.
                                myCommand = new SQLiteCommand(upiti, myConnection);
                                myReader = myCommand.ExecuteReader();
                                myReader.Close();
                                // Writes the whole batch of inserts to the console output.
                                Console.WriteLine( upiti );
                                myConnection.Close();
                                break;
                            }
                        }
                        // Set once the loop has ended, whether or not any item rows were queued.
                        getSelected = true;
                    }
                    if (getSelected)
                    {
                        int transType = 0;
                        using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                        {
                            myConnection.Open();
                            // As in the partial path, the invoiceType of the selected invoice
                            // becomes the first argument of rewrite_invoice.
                            string sql = String.Format("select * from racuni where  id = {0}", selectDG);
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();
                            transType = myVar.toInt(myReader["invoiceType"].ToString());
                            refoundInvoice = transType;
                            myReader.Close();
                            myConnection.Close();
                        }
                        // Issues the refund from the rows of the whole chain; the temp table is
                        // removed right after.
                        rewrite_invoice(transType, 1);
                        obrisiTempTabelu();
                        refoundInvoice = 0;

                        using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                        {
                            myConnection.Open();
                            // Takes the row with the highest id in racuni and makes it the
                            // selected invoice, so the copy below is printed for that invoice.
                            string sql = "select * from racuni order by id desc limit 1";
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();
                            selectDG = myVar.toInt64(myReader["id"].ToString());
                        }

                        // Repeats the steps of makeCopy_Click for the invoice just selected: a
                        // fresh temp table, then napuniStavkeUKorpu.
                        kreirajTempTabelu();
                        napuniStavkeUKorpu();

                        transType = 0;
                        using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                        {
                            string sql = string.Format("select * from racuni where id = {0} ", selectDG );
                            myConnection.Open();
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();
                            // The copy uses the transactionType column, not the invoiceType read
                            // above.
                            transType = myVar.toInt(myReader["transactionType"].ToString());
                            myReader.Close();
                            myReader = null;
                            myConnection.Close();


                        }
                        // Keeps the copy button available for the newly selected invoice.
                        this.makeCopy.Visible = true;
                        // A first argument of 2 matches the copy button, so this prints a copy
                        // with the invoice's transactionType.
                        rewrite_invoice(2, transType);
                        
                        obrisiTempTabelu();
                    }

                }
            }
            // Runs whatever the answer, so declining the prompt also returns to the invoice list.
            odustani_Click(null, null);
        }

        /// <summary>
        /// Shows the invoice list again, clears the selected id and reloads the list through
        /// racuniShow with an empty query.
        /// </summary>
        private void odustani_Click(object sender, EventArgs e)
        {
            dgRacuni.Visible = true;
            selectDG = 0;
            racuniShow("");
        }

        /// <summary>
        /// Each key press in the search box runs the same search as the search button.
        /// </summary>
        private void getBarCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            seek_btn_Click(null, null);
        }

        private void seek_btn_Click(object sender, EventArgs e)
        {
            // The typed text is matched anywhere inside the invoice number, date, partner name or
            // PIB, newest id first. Only quotes are escaped, so % and _ typed by the user keep
            // their LIKE meaning; typing 12 finds every invoice with 12 in any of the four
            // columns.
            string sql = string.Format("select * from racuni_view where (invoiceNumber like '%{0}%' or datum like '%{0}%' or naziv_pp like '%{0}%' or pib like '%{0}%') order by  id desc", escapeSql(getBarCode.Text));
            racuniShow( sql );
        }

        /// <summary>
        /// Cancels the whole selected receipt. Every grid row is copied with its stored quantity
        /// and total, and the document is issued with the fixed arguments 3 and 1.
        /// </summary>
        private void obuka_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Odštampati da stornirate kompletan račun?", "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                long noviRedova = dgItems.RowCount;
                // Unlike storniraj_Click, the temp table is created right after the prompt, before
                // the invoice type is known.
                kreirajTempTabelu();
                bool getSelected = false;
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                ci.NumberFormat.NumberDecimalSeparator = ".";

                for (int i = 0; i < noviRedova; i++)
                    {
                        double kolicina = 0;
                        try
                        {
                            kolicina = myVar.toDouble(dgItems.Rows[i].Cells[3].Value.ToString());
                        }
                        catch { };

                        double napraviRefound = 0;
                        try
                        {
                            // The whole receipt is cancelled, so every row takes its sold
                            // quantity (column 3), whatever was typed into the refund column.
                            napraviRefound = myVar.toDouble(dgItems.Rows[i].Cells[3].Value.ToString());
                        }
                        catch { };
                        string sifra = dgItems.Rows[i].Cells[0].Value.ToString();
                        // Both values come from column 3, so a row is skipped only when its sold
                        // quantity is 0 or cannot be read.
                        if (napraviRefound > kolicina) napraviRefound = kolicina;
                        if (napraviRefound != 0)
                        {
                            using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                            {
                                myConnection.Open();
                                string sql = "select * from st_racuni where id = @sifra";
                                SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                                // The item is looked up by its st_racuni id from column 0, as in
                                // the partial refund.
                                myCommand.Parameters.AddWithValue("@sifra", sifra);
                                SQLiteDataReader myReader = myCommand.ExecuteReader();
                                myReader.Read();
            
                                // This insert takes the stored kolicina and ukupno of the item,
                                // written as numbers in the invariant form of ci, and it fills no
                                // jm or roba columns.
                                sql = string.Format( ci ,
                                                    " insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope"+
                                                    " ) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}'"+
                                                    "); ",
                                                        escapeSql(myReader["sifra"].ToString()),            //-> [{0}] sifra
                                                        escapeSql(myReader["bar_code"].ToString()),         //-> [{1}] barCode,
                                                        escapeSql(myReader["naziv"].ToString()),            //-> [{2}] naziv,
                                                        myVar.toDouble(myReader["kolicina"].ToString()),    //-> [{3}] kolicina,
                                                        escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{4}] porez,
                                                        escapeSql(myReader["prodajna_cena"].ToString()),    //-> [{5}] cena,
                                                        myVar.toDouble(myReader["ukupno"].ToString()),      //-> [{6}] ukupno,
                                                        escapeSql(myReader["vrednost_stope"].ToString()),   //-> [{7}] porezProc,
                                                        escapeSql(myReader["id_art"].ToString()),           //-> [{8}] idArt,
                                                        escapeSql(myReader["id_poreske_stope"].ToString()), //-> [{9}] id_p_stope,
                                                        escapeSql(myReader["oznaka_stope"].ToString()),     //-> [{10}] oznaka_stope,
                                                        serverName                                          //-> [{11}] serverName
                                    );
                                myReader.Close();

                                // Each row is inserted on its own connection, one statement per
                                // grid row, as in the partial refund path.
                                myCommand = new SQLiteCommand(sql, myConnection);
                                myReader = myCommand.ExecuteReader();
                                myReader.Close();
                                myConnection.Close();
                                // Marks that at least one row was copied, so a cancellation
                                // document is issued only for a non-empty receipt.
                                getSelected = true;
                            }
                        }
                    }
                    if (getSelected)
                    {
                        int transType = 0;
                        using (SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr))
                        {
                            myConnection.Open();
                            string sql = String.Format("select * from racuni where  id = {0}", selectDG);
                            SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
                            SQLiteDataReader myReader = myCommand.ExecuteReader();
                            myReader.Read();
                            transType = myVar.toInt(myReader["invoiceType"].ToString());
                            myReader.Close();
                            myConnection.Close();
                        }
                        // The first argument is always 3 here, whatever invoiceType the selected
                        // invoice has.
                        rewrite_invoice(3, 1);
                        obrisiTempTabelu();
                    }
            }
            // Returns to the invoice list whether or not the cancellation was confirmed.
            odustani_Click(null, null);
        }

        /// <summary>
        /// Prints a copy of the selected invoice. The temp table is created and napuniStavkeUKorpu
        /// is called, then rewrite_invoice runs with 2 and the invoice's transactionType, and the
        /// table is removed.
        /// </summary>
        private void makeCopy_Click(object sender, EventArgs e)
        {
            kreirajTempTabelu();
            napuniStavkeUKorpu();
            int transType = 0;
            using ( SQLiteConnection myConnection = new SQLiteConnection(myClass.connStr) )
            {
               string sql = string.Format("select * from racuni where id = {0} ", selectDG );
               myConnection.Open();
               SQLiteCommand myCommand = new SQLiteCommand(sql, myConnection);
               SQLiteDataReader myReader = myCommand.ExecuteReader();
               myReader.Read();
               // The second argument of rewrite_invoice comes from this column for copies, while
               // refunds pass invoiceType as the first argument instead.
               transType = myVar.toInt(myReader["transactionType"].ToString());
               myReader.Close();
               myReader = null;
               myConnection.Close();

            }
            // The copy button stays visible, so the same invoice can be copied again.
            this.makeCopy.Visible = true;
            rewrite_invoice( 2 , transType);
            obrisiTempTabelu();
        }

        /// <summary>
        /// With an invoice selected (selectDG above 0), passes its id to
        /// eInvoiceClient.myEIinvoice; with nothing selected the click does nothing.
        /// </summary>
        private void makeEInvoice_Click(object sender, EventArgs e)
        {
            // E-FAKTURA
            if (selectDG > 0)
            {
                // The returned value is ignored.
                eInvoiceClient.myEIinvoice(selectDG);
            }
        }

        /// <summary>
        /// With an invoice selected, passes its id as a string to myVar.napravi_otpremnicu; with
        /// selectDG at 0 nothing happens.
        /// </summary>
        private void napravi_otpremnicu_Click(object sender, EventArgs e)
        {
            if (selectDG > 0) {
                myVar.napravi_otpremnicu( selectDG.ToString() );
            }
        }

        /// <summary>
        /// On an explicit dispose, releases the form's components container before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    }
