/*
 * Button and search handlers for a form that lists advance-linked fiscal receipts and refunds,
 * cancels or copies the one whose id is in selectDG, reading and writing a SQLite database.
 * storno_all_racun_Click checks the selected receipt and fills the refund panel: payment totals
 * from linked advance receipts, plus a check that at least one grid row has a quantity.
 * storniraj_Click then creates the temporary table named by serverName with kreirajTempTabelu. It
 * inserts the chosen item lines, calls rewrite_invoice and then obrisiTempTabelu. obuka_Click and
 * makeCopy_Click follow the same create–fill–rewrite–drop order. In dgItems, column 0 holds the
 * st_racuni row id, column 3 the largest allowed quantity, column 4 the entered quantity and
 * column 5 the price.
 */
namespace ixvinix
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using ComponentFactory.Krypton.Toolkit;

    using Devart.Data.SQLite;

    using MetroFramework.Controls;

    using XanderUI;

    #endregion

    public partial class avansni_racuni : KryptonForm
    {
        /// <summary>
        /// Provera da li je racun refundacija
        /// </summary>
        /// <returns>true/false</returns>
        private bool isRefundation()
        {
            // Stays false unless the selected racuni row shows one of the two refund markers
            // checked below.
            bool retVar = false;

            // Each check opens its own short-lived connection, so it can be called at any time
            // without sharing state with the other handlers.
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                var query = string.Format("select * from racuni where id = {0}", this.selectDG);
                conn.Open();
                var cmd = new SQLiteCommand(query, conn);

                SQLiteDataReader dr = cmd.ExecuteReader();
                // Only the first row is used; id is matched exactly, so at most one receipt is
                // expected.
                dr.Read();

                int transactionType = 0;
                int invoiceType = 0;
                // A column that is missing, empty or cannot be converted leaves the value at 0, so
                // the receipt then counts as not a refund.
                try
                {
                    transactionType = myVar.toInt(dr["transactionType"].ToString());
                }
                catch
                {
                }

                try
                {
                    invoiceType = myVar.toInt(dr["invoiceType"].ToString());
                }
                catch
                {
                }

                // Provera da li je refundacija
                dr.Close();
                conn.Close();

                // Either marker alone is enough: transactionType 0 with invoiceType 2 still
                // returns true.
                if (transactionType == 1)
                    retVar = true;
                if (invoiceType == 2)
                    retVar = true;
            }

            return retVar;
        }

        /// <summary>
        /// Provera da li je racun u statusu KOPIJA
        /// </summary>
        /// <returns></returns>
        private bool isCopy()
        {
            // Uses the same query as isRefundation but tests only invoiceType, so every receipt
            // for which this returns true also makes isRefundation return true.
            bool retVar = false;

            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                var query = string.Format("select * from racuni where id = {0}", this.selectDG);
                conn.Open();
                var cmd = new SQLiteCommand(query, conn);

                SQLiteDataReader dr = cmd.ExecuteReader();
                dr.Read();

                int invoiceType = 0;

                // A failed read or conversion keeps invoiceType at 0, which yields false.
                try
                {
                    invoiceType = myVar.toInt(dr["invoiceType"].ToString());
                }
                catch
                {
                }

                dr.Close();
                conn.Close();

                if (invoiceType == 2)
                    retVar = true;
            }

            return retVar;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// it's becomes it''s. A null value throws on ToString, while a DBNull value becomes an
        /// empty string.
        /// </summary>
        private static string escapeSql(object value)
        {
            return value.ToString().Replace("'", "''");
        }

        private void storno_all_racun_Click(object sender, EventArgs e)
        {
            // Unchecking is_error here means the No answer further down is the only path that
            // checks it; storniraj_Click reads it to choose its prompt.
            this.is_error.Checked = false;
            this.is_error.Visible = true;
            // Without a selected receipt (selectDG 0 after odustani_Click) nothing is shown.
            if (this.selectDG <= 0)
            {
                return;
            }

            // A false result from proveri_mladji stops the whole operation before anything is
            // shown or changed.
            if (this.proveri_mladji() == false)
            {
                var retVal = "Postoje reference na fiskalni račun. Operacija je otkazana!";
                MessageBox.Show(retVal, "eRacuni", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // When proveri_refundacije reports false, the user can run
            // odradi_refundaciju_ponistenja and continue, or stop here with No.
            if (this.proveri_refundacije() == false)
            {
                var retVal = "Fiskalni račun predstavlja refundaciju. Da li želite da uradite poništavanje refundacije?";
                if (MessageBox.Show(retVal, "eRacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    this.odradi_refundaciju_ponistenja();
                }
                else
                    return;
            }

            // The refund panel is prepared only for receipts that isRefundation does not mark as
            // refunds; for those, the click ends after the checks above.
            if (this.isRefundation() != true)
            {
                // Payment fields are cleared first so values from an earlier selection never
                // remain if the dialog below is cancelled.
                this.iznos_gotovina.Text = "";
                this.iznos_kartica.Text = "";
                this.iznos_cek.Text = "";
                this.iznos_virman.Text = "";
                this.iznos_vaucer.Text = "";
                this.groupBox.Visible = true;
                this.storniraj.Visible = true; // Storniraj
                using (var conn = new SQLiteConnection(myClass.connStr))
                {
                    // The loop walks every grid row and accumulates price times the absolute
                    // entered quantity, e.g. price 120 and quantity -2 add 240.
                    var cnt = this.dgItems.RowCount;
                    var tmpOsnovica = 0.0;
                    for (var i = 0; i < cnt; i++)
                    {
                        var cena = 0.0;
                        try
                        {
                            // Column 5 is the price; any cell that cannot be parsed is
                            // counted as 0.
                            cena = this.myVar.toDouble(this.dgItems.Rows[i].Cells[5].Value.ToString());
                        }
                        catch
                        {
                        }

                        var kol = 0.0;
                        try
                        {
                            // Math.Abs lets a negative entry count the same as a positive one.
                            kol = Math.Abs(this.myVar.toDouble(this.dgItems.Rows[i].Cells[4].Value.ToString()));
                        }
                        catch
                        {
                        }

                        var id_st_racuna = this.dgItems.Rows[i].Cells[0].Value.ToString();

                        try
                        {
                            tmpOsnovica += cena * kol;
                        }
                        catch
                        {
                        }
                    }

                    conn.Open();
                    // racuni_view is used here because it supplies the date, total and avans_id
                    // shown in the panel.
                    var query = string.Format("select * from racuni_view where id = {0}", this.selectDG);
                    var cmd = new SQLiteCommand(query, conn);
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    dr.Read();

                    this.labelRacun.Text = "Datum i vreme izdavanja računa: " + dr["datum"];
                    this.labelBroj.Text = "PFR broj računa: " + dr["invoiceNumber"];
                    this.labelIznos.Text = "Ukupan iznos računa: " + dr["ukupno"];
                    this.prefix = "";
                    var ref_doc = dr["referentDocumentNumber"].ToString();
                    // The list starts with a header line, followed by this receipt's number and
                    // the document it references.
                    this.vezani_avansi.Items.Clear();
                    this.vezani_avansi.Items.Add("Vezani avansni računi");
                    this.vezani_avansi.Items.Add(dr["invoiceNumber"].ToString());
                    this.vezani_avansi.Items.Add(ref_doc);

                    var avans_id = dr["avans_id"].ToString();
                    dr.Close();

                    var izKase = 0.0;
                    var izKartice = 0.0;
                    var isCek = 0.0;
                    var isVirman = 0.0;
                    var isVaucer = 0.0;
                    var isOstalo = 0.0;
                    var isMobilni = 0.0;

                    // The answer picks the source of the payment totals: Yes for every receipt
                    // sharing avans_id, No for this receipt alone, and Cancel to stop.
                    if (avans_id != null)
                    {
                        var re = MessageBox.Show(
                            "Ukoliko postoje vezani avansni računi da li želite da i njih uzmete u obzir? Ukoliko želite da uradite prodaju na osnovu ovog avansa potrebno je da program i njih uzme u obzir. Program će automacki uraditi refundaciju za količine i sve vezane avansne račune. Ukoliko želite da uradite poništavanje ovog računa izaberite Ne.",
                            "eRacuni",
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                        // Yes rebuilds the list from the group and sums each payment column over
                        // all receipts with the same avans_id that have invoiceType 4,
                        // transactionType 0 and ponistenje 0. For example, two such receipts with
                        // _CashDat 100 and 50 give izKase 150.
                        if (re == DialogResult.Yes)
                        {
                            this.all_invoice_allowed = true;
                            this.vezani_avansi.Items.Clear();
                            this.vezani_avansi.Items.Add("Vezani avansni računi");
                            // avans_id is passed as a parameter, so its text needs no quoting.
                            query = " Select * from racuni where avans_id = @avans_id";
                            cmd = new SQLiteCommand(query, conn);
                            cmd.Parameters.AddWithValue("@avans_id", avans_id);
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                if (dr["invoiceType"].ToString() == "4" && dr["transactionType"].ToString() == "0"
                                                                        && dr["ponistenje"].ToString() == "0")
                                {
                                    izKase += this.myVar.toDouble(dr["_CashDat"].ToString());
                                    izKartice += this.myVar.toDouble(dr["_CardDat"].ToString());
                                    isCek += this.myVar.toDouble(dr["_CheckDat"].ToString());
                                    isVirman += this.myVar.toDouble(dr["_Wire_TransferDat"].ToString());
                                    isMobilni += this.myVar.toDouble(dr["_Mobile_MoneyDat"].ToString());
                                    isVaucer += this.myVar.toDouble(dr["_VoucherDat"].ToString());
                                    isOstalo += this.myVar.toDouble(dr["_OtherDat"].ToString());
                                    this.vezani_avansi.Items.Add(dr["invoiceNumber"].ToString());
                                }
                            }
                        }
                        else if (re == DialogResult.No)
                        {
                            // No marks the operation as a cancellation through is_error. The same
                            // filter is then applied only to the selected receipt, so its totals
                            // stay 0 if that receipt does not match.
                            this.all_invoice_allowed = false;
                            this.is_error.Checked = true;

                            query = $" Select * from racuni where id = {this.selectDG}";
                            cmd = new SQLiteCommand(query, conn);
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                if (dr["invoiceType"].ToString() == "4" && dr["transactionType"].ToString() == "0"
                                                                        && dr["ponistenje"].ToString() == "0")
                                {
                                    izKase += this.myVar.toDouble(dr["_CashDat"].ToString());
                                    izKartice += this.myVar.toDouble(dr["_CardDat"].ToString());
                                    isCek += this.myVar.toDouble(dr["_CheckDat"].ToString());
                                    isVirman += this.myVar.toDouble(dr["_Wire_TransferDat"].ToString());
                                    isMobilni += this.myVar.toDouble(dr["_Mobile_MoneyDat"].ToString());
                                    isVaucer += this.myVar.toDouble(dr["_VoucherDat"].ToString());
                                    isOstalo += this.myVar.toDouble(dr["_OtherDat"].ToString());
                                }
                            }
                        }
                        else
                        {
                            // Cancel leaves the panel and the storniraj button visible with the
                            // payment fields empty, and returns before any total or quantity
                            // check.
                            return;
                        }

                    }

                    // Mobile and other payments have no field of their own, but they are still
                    // counted in downLimit below.
                    this.iznos_kartica.Text = izKartice.ToString();
                    this.iznos_gotovina.Text = izKase.ToString();
                    this.iznos_cek.Text = isCek.ToString();
                    this.iznos_virman.Text = isVirman.ToString();
                    this.iznos_vaucer.Text = isVaucer.ToString();

                    var hasQuantity = false;
                    // The refund total is the sum of all seven payment columns, e.g. cash 100 plus
                    // card 50 gives 150, shown with N2 formatting as 150.00 in the current
                    // culture.
                    var downLimit = izKartice + izKase + isCek + isVirman + isVaucer + isOstalo + isMobilni;
                    try
                    {
                        // This scan only decides whether any row has a usable quantity. An
                        // exception in the loop, such as an empty id cell, ends the scan and keeps
                        // what hasQuantity had reached.
                        var cnt1 = this.myVar.toInt(this.dgItems.RowCount.ToString());
                        for (var i = 0; i < cnt1; i++)
                        {
                            var kolicina = 0.0;
                            try
                            {
                                kolicina = this.myVar.toDouble(this.dgItems.Rows[i].Cells[3].Value.ToString());
                            }
                            catch
                            {
                            }

                            var kol = 0.0;
                            try
                            {
                                kol = Math.Abs(this.myVar.toDouble(this.dgItems.Rows[i].Cells[4].Value.ToString()));
                            }
                            catch
                            {
                            }

                            var povrat = 0.0;
                            try
                            {
                                povrat = Math.Abs(this.myVar.toDouble(this.dgItems.Rows[i].Cells[5].Value.ToString()));
                            }
                            catch
                            {
                            }

                            var id_st_racuna = this.dgItems.Rows[i].Cells[0].Value.ToString();

                            // Example: an entry of 5 with 3 allowed is reduced to 3; with 0
                            // allowed, any entry becomes 0 and the row does not count.
                            if (kol > kolicina) kol = kolicina; // ako je zadato veća količina od dozvoljene, ponudi maksimalnu količinu

                            if (kol != 0)
                            {
                                hasQuantity = true;
                            }
                        }
                    }
                    catch
                    {
                    }

                    // The receipt grid and copy button are hidden only when at least one row
                    // qualifies; otherwise the panel stays as it is and the user is told to enter
                    // quantities.
                    if (hasQuantity)
                    {
                        this.dgRacuni.Visible = false;
                        this.makeCopy.Visible = false;
                        this.ukupno_za_umanjenje_zbir.Text = "Ukupan iznos refundacije je " + downLimit.ToString("N2");
                    }
                    else
                    {
                        MessageBox.Show(
                            "Niste uneli količine stavke koje želite da refundirate",
                            "eRacuni",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }

                    conn.Close();
                }
            }
        }

        private void storniraj_Click(object sender, EventArgs e)
        {
            // The prompt depends on the path chosen in storno_all_racun_Click: is_error checked
            // means cancellation, unchecked means a printed refund.
            var retVal = "Odštampati refundaciju računa?";
            if (this.is_error.Checked)
                retVal = "Poništiti fiskalni račun?";

            if (MessageBox.Show(retVal, "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                var cnt = this.myVar.toInt(this.dgItems.RowCount.ToString());
                var invoice_type = 0;

                using (var conn = new SQLiteConnection(myClass.connStr))
                {
                    conn.Open();
                    // invoiceType of the selected receipt decides the branch: 4 walks the chain of
                    // linked receipts, and any other value refunds the entered quantities.
                    var query = string.Format("select * from racuni where  id = {0}", this.selectDG);
                    var cmd = new SQLiteCommand(query, conn);
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    dr.Read();
                    invoice_type = this.myVar.toInt(dr["invoiceType"].ToString());
                    dr.Close();
                    conn.Close();
                }

                // The temporary table must exist before either branch inserts lines into the table
                // named by serverName.
                this.kreirajTempTabelu();
                // normalan refundacija
                if (invoice_type != 4)
                {
                    var newFlag = false;
                    // en-US with a "." separator makes the numbers in the SQL text read like 1.5
                    // whatever the machine culture is.
                    var cultureInfo = new CultureInfo("en-US");
                    cultureInfo.NumberFormat.NumberDecimalSeparator = ".";

                    // Each row goes through the same capping as in storno_all_racun_Click, so only
                    // rows with a nonzero capped quantity become lines.
                    for (var i = 0; i < cnt; i++)
                    {
                        var kolicina = 0.0;
                        try
                        {
                            kolicina = this.myVar.toDouble(this.dgItems.Rows[i].Cells[3].Value.ToString());
                        }
                        catch
                        {
                        }

                        var kol = 0.0;
                        try
                        {
                            kol = Math.Abs(this.myVar.toDouble(this.dgItems.Rows[i].Cells[4].Value.ToString()));
                        }
                        catch
                        {
                        }

                        var id_st_racuna = this.dgItems.Rows[i].Cells[0].Value.ToString();

                        if (kol > kolicina)
                        {
                            kol = kolicina; // ako je zadato veća količina od dozvoljene, ponudi maksimalnu količinu
                        }

                        if (kol != 0)
                        {
                            using (var conn = new SQLiteConnection(myClass.connStr))
                            {
                                conn.Open();
                                var query = "select * from st_racuni where id = @id";
                                var cmd = new SQLiteCommand(query, conn);
                                cmd.Parameters.AddWithValue("@id", id_st_racuna);
                                SQLiteDataReader dr = cmd.ExecuteReader();
                                dr.Read();

                                // Quantity {3} is written unquoted as a number, while every other
                                // value is quoted. The line total is the sale price times the
                                // capped quantity, e.g. 120 × 2 = 240.
                                query =
                                    string.Format(
                                        cultureInfo,
                                        " insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}',  '{12}',  '{13}'); ",
                                        escapeSql(dr["sifra"]),
                                        escapeSql(dr["bar_code"]),
                                        escapeSql(dr["naziv"]),
                                        kol,
                                        escapeSql(dr["oznaka_stope"]),
                                        myVar.toDouble(dr["prodajna_cena"].ToString()),
                                        myVar.toDouble(dr["prodajna_cena"].ToString()) * kol,
                                        escapeSql(dr["vrednost_stope"]),
                                        escapeSql(dr["id_art"]),
                                        escapeSql(dr["id_poreske_stope"]),
                                        escapeSql(dr["oznaka_stope"]),
                                        this.serverName,
                                        escapeSql(dr["jm"]),
                                        escapeSql(dr["roba"]));
                                dr.Close();
                                dr = null;
                                // The insert runs through ExecuteReader and the reader is closed
                                // at once; one connection serves each line.
                                cmd = new SQLiteCommand(query, conn);
                                dr = cmd.ExecuteReader();
                                dr.Close();
                                conn.Close();
                                newFlag = true;
                            }
                        }
                    }

                    // When no row had a quantity, rewrite_invoice and obrisiTempTabelu are not
                    // called in this branch.
                    if (newFlag)
                    {
                        var type = 0;
                        using (var conn = new SQLiteConnection(myClass.connStr))
                        {
                            conn.Open();
                            // invoiceType is read again just before rewrite_invoice, which
                            // receives it together with the fixed value 1.
                            var query = string.Format("select * from racuni where  id = {0}", this.selectDG);
                            var cmd = new SQLiteCommand(query, conn);
                            SQLiteDataReader dr = cmd.ExecuteReader();
                            dr.Read();
                            type = this.myVar.toInt(dr["invoiceType"].ToString());
                            invoice_type = type;
                            dr.Close();
                            conn.Close();
                        }
                        this.rewrite_invoice(type, 1);

                        this.obrisiTempTabelu();
                        invoice_type = 0;
                    }
                }
                else
                {
                    var cultureInfo = new CultureInfo("en-US");
                    cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                    // The walk starts at the selected receipt and follows referentDocumentNumber
                    // from receipt to receipt.
                    var next_id_rac = this.selectDG;
                    var query = "";
                    // The inserts for every receipt in the chain are collected in one SQL string
                    // and run together at the end.
                    var newFlag = false;

                    using (var conn = new SQLiteConnection(myClass.connStr))
                    {
                        conn.Open();
                        while (true)
                        {
                            // For each receipt in the chain, its reference is read first, because
                            // the next step needs it after the item lines are added.
                            var query2 = string.Format("select * from racuni where id = {0}", next_id_rac);
                            var cmd2 = new SQLiteCommand(query2, conn);
                            SQLiteDataReader dr = cmd2.ExecuteReader();
                            dr.Read();
                            var ref_next_doc_number = dr["referentDocumentNumber"].ToString();
                            dr.Close();

                            query2 = string.Format("select * from st_racuni where id_racuna = {0}", next_id_rac);
                            cmd2 = new SQLiteCommand(query2, conn);
                            dr = null;
                            dr = cmd2.ExecuteReader();
                            while (dr.Read())
                            {
                                // Each linked receipt in the chain contributes one line per item,
                                // with quantity 1 and price and total both set to that line's
                                // "ukupno", so the lines add up to the receipt's total.
                                query +=
                                    string.Format(
                                        cultureInfo,
                                        " insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{12}', '{13}'); ",
                                        escapeSql(dr["sifra"]),
                                        escapeSql(dr["bar_code"]),
                                        escapeSql(dr["naziv"]),
                                        1,
                                        escapeSql(dr["oznaka_stope"]),
                                        myVar.toDouble(dr["ukupno"].ToString()),
                                        myVar.toDouble(dr["ukupno"].ToString()),
                                        escapeSql(dr["vrednost_stope"]),
                                        escapeSql(dr["id_art"]),
                                        escapeSql(dr["id_poreske_stope"]),
                                        escapeSql(dr["oznaka_stope"]),
                                        this.serverName,
                                        escapeSql(dr["jm"]),
                                        escapeSql(dr["roba"]));
                            }
                            dr.Close();
                            dr = null;
                            cmd2 = new SQLiteCommand(query2, conn);
                            dr = cmd2.ExecuteReader();
                            dr.Close();

                            // A non-empty reference moves to the racuni row whose invoiceNumber
                            // equals it. For example, receipt A referencing B adds A's lines, then
                            // B's, and stops when B has no reference.
                            if (ref_next_doc_number.Length > 0)
                            {
                                query2 = "select * from racuni where invoiceNumber = @invoiceNumber";
                                cmd2 = new SQLiteCommand(query2, conn);
                                cmd2.Parameters.AddWithValue("@invoiceNumber", ref_next_doc_number);
                                dr = null;
                                dr = cmd2.ExecuteReader();
                                dr.Read();
                                ref_next_doc_number = dr["referentDocumentNumber"].ToString();
                                next_id_rac = this.myVar.toInt(dr["id"].ToString());
                                dr.Close();
                            }
                            else
                            {
                                // At the end of the chain the collected inserts run as one
                                // command, and the SQL text is written to the console.
                                cmd2 = new SQLiteCommand(query, conn);
                                dr = cmd2.ExecuteReader();
                                dr.Close();
                                Console.WriteLine(query);
                                conn.Close();
                                break;
                            }

                        }

                        // Here newFlag becomes true once the loop ends, even if no receipt in the
                        // chain had item lines.
                        newFlag = true;
                    }

                    if (newFlag)
                    {
                        var type = 0;
                        using (var conn = new SQLiteConnection(myClass.connStr))
                        {
                            conn.Open();
                            var typeQuery = string.Format("select * from racuni where  id = {0}", this.selectDG);
                            var cmd = new SQLiteCommand(typeQuery, conn);
                            SQLiteDataReader dr = cmd.ExecuteReader();
                            dr.Read();
                            type = this.myVar.toInt(dr["invoiceType"].ToString());
                            invoice_type = type;
                            dr.Close();
                            conn.Close();
                        }
                        // The second argument is 1, the same as in the other branch.
                        this.rewrite_invoice(type, 1);

                        this.obrisiTempTabelu();
                        invoice_type = 0;
                    }
                }
            }

            // Whatever the answer, the form returns to the receipt list with no selection.
            this.odustani_Click(null, null);
        }

        private void odustani_Click(object sender, EventArgs e)
        {
            // Resetting selectDG to 0 makes storno_all_racun_Click, makeEInvoice_Click and
            // napravi_otpremnicu_Click do nothing until a receipt is picked again.
            this.dgRacuni.Visible = true;
            this.selectDG = 0;
            this.racuniShow("");
        }

        private void getBarCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press, not only Enter, runs a new search with the text typed so far.
            this.seek_btn_Click(null, null);
        }

        private void seek_btn_Click(object sender, EventArgs e)
        {
            // The search covers only racuni_view rows with a nonzero avans_id, matches the text
            // anywhere in four columns and lists the newest id first. Doubled quotes keep the text
            // inside the literal, while % and _ in it still act as LIKE wildcards.
            var query =
                string.Format(
                    "select * from racuni_view where (avans_id != 0) and (invoiceNumber like '%{0}%' or datum like '%{0}%' or naziv_pp like '%{0}%' or pib like '%{0}%') order by  id desc",
                    this.getBarCode.Text.Replace("'", "''"));
            this.racuniShow(query);
        }

        private void obuka_Click(object sender, EventArgs e)
        {
            // Cancels the whole receipt: every row with any nonzero entry in column 4 is copied
            // with its full original values.
            if (MessageBox.Show("Odštampati da stornirate kompletan račun?", "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var cnt = this.dgItems.RowCount;
                this.kreirajTempTabelu();
                var newFlag = false;
                var cultureInfo = new CultureInfo("en-US");
                cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                for (var i = 0; i < cnt; i++)
                {
                    var kolicina = 0.0;
                    try
                    {
                        kolicina = this.myVar.toDouble(this.dgItems.Rows[i].Cells[3].Value.ToString());
                    }
                    catch
                    {
                    }

                    var kol = 0.0;
                    try
                    {
                        // Unlike the other handlers, no Math.Abs is applied here. A negative entry
                        // is never above the allowed quantity, so it is kept and still includes
                        // the line.
                        kol = this.myVar.toDouble(this.dgItems.Rows[i].Cells[4].Value.ToString());
                    }
                    catch
                    {
                    }

                    var id_st_racuna = this.dgItems.Rows[i].Cells[0].Value.ToString();
                    if (kol > kolicina)
                    {
                        kol = kolicina; // ako je zadato veća količina od dozvoljene, ponudi maksimalnu količinu
                    }

                    if (kol != 0)
                    {
                        using (var conn = new SQLiteConnection(myClass.connStr))
                        {
                            conn.Open();
                            var query = "select * from st_racuni where id = @id";
                            var cmd = new SQLiteCommand(query, conn);
                            cmd.Parameters.AddWithValue("@id", id_st_racuna);
                            SQLiteDataReader dr = cmd.ExecuteReader();
                            dr.Read();

                            // This full cancellation copies each line's original quantity and
                            // total from st_racuni, written as numbers in the invariant form of
                            // cultureInfo, so the value entered in column 4 only decides whether a
                            // line is included.
                            query =
                                string.Format(
                                    cultureInfo,
                                    " insert into '{11}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope) values ( '{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}'); ",
                                    escapeSql(dr["sifra"]),
                                    escapeSql(dr["bar_code"]),
                                    escapeSql(dr["naziv"]),
                                    myVar.toDouble(dr["kolicina"].ToString()),
                                    escapeSql(dr["oznaka_stope"]),
                                    myVar.toDouble(dr["prodajna_cena"].ToString()),
                                    myVar.toDouble(dr["ukupno"].ToString()),
                                    escapeSql(dr["vrednost_stope"]),
                                    escapeSql(dr["id_art"]),
                                    escapeSql(dr["id_poreske_stope"]),
                                    escapeSql(dr["oznaka_stope"]),
                                    this.serverName);
                            dr.Close();
                            dr = null;
                            cmd = new SQLiteCommand(query, conn);
                            dr = cmd.ExecuteReader();
                            dr.Close();
                            conn.Close();
                            newFlag = true;
                        }
                    }
                }

                if (newFlag)
                {
                    var type = 0;
                    using (var conn = new SQLiteConnection(myClass.connStr))
                    {
                        conn.Open();
                        var query = string.Format("select * from racuni where  id = {0}", this.selectDG);
                        var cmd = new SQLiteCommand(query, conn);
                        SQLiteDataReader dr = cmd.ExecuteReader();
                        dr.Read();
                        type = this.myVar.toInt(dr["invoiceType"].ToString());
                        dr.Close();
                        conn.Close();
                    }
                    // rewrite_invoice gets the fixed type 3 here, whatever invoiceType the receipt
                    // has.
                    this.rewrite_invoice(3, 1);

                    this.obrisiTempTabelu();
                }
            }

            this.odustani_Click(null, null);
        }

        private void makeCopy_Click(object sender, EventArgs e)
        {
            // The temporary table is created first because napuniStavkeUKorpu fills it, and
            // rewrite_invoice is called only after that.
            this.kreirajTempTabelu();
            this.napuniStavkeUKorpu(); // ovo je obavezno da popuni sve stavke koje se dodaju u formi

            var refund_type = 0;
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                var query = string.Format("select * from racuni where id = {0} ", this.selectDG);
                conn.Open();
                var cmd = new SQLiteCommand(query, conn);

                SQLiteDataReader dr = cmd.ExecuteReader();
                dr.Read();

                // The receipt's own transactionType is passed as the second argument, so the copy
                // keeps the direction of the receipt it copies.
                refund_type = this.myVar.toInt(dr["transactionType"].ToString());

                dr.Close();
                dr = null;
                conn.Close();
            }
            this.makeCopy.Visible = true; // Napravi kopiju
            // Type 2 is passed for the copy; the temporary table is dropped afterwards, as in the
            // other handlers.
            this.rewrite_invoice(2, refund_type);

            this.obrisiTempTabelu();
        }

        private void makeEInvoice_Click(object sender, EventArgs e)
        {
            // Runs only with a selected receipt.
            if (this.selectDG > 0)
            {
                var id_eInvoice = this.EInvoice.myEIinvoice(this.selectDG);
            }
        }

        private void napravi_otpremnicu_Click(object sender, EventArgs e)
        {
            if (this.selectDG > 0)
            {
                // The receipt id is passed to napravi_otpremnicu as text.
                this.myVar.napravi_otpremnicu(this.selectDG.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not during finalization; the base class then releases the form itself.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
