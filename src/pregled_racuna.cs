/*
 * Lists the receipts stored in the local SQLite database and prepares copies and advance items for
 * them. On opening, the form styles both grids and fills the upper one with the last month's
 * receipts. A click on a receipt stores its id in selectDG, which ItemsShow and copyInvoice_Click
 * then read to list that receipt's items or fill the copy panel. Amounts for an advance come from
 * a per-machine scratch table named by serverName. kreirajTempTabelu recreates that table empty,
 * iznos_racuna totals it, and invoice_itemAvans groups it by tax label into items scaled to the
 * amount paid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using MetroFramework.Controls;
using Newtonsoft.Json;
using QRCoder;
using XanderUI;

namespace ixvinix {
    public partial class pregled_racuna : KryptonForm {
        string verificationUrl;
        string verificationQRCode;
        string journal;
        private KryptonPalette myPalette;
        SplitContainer splitContainer1;
        SplitContainer splitContainer2;
        Label label2;
        TextBox getBarCode;
        XUIButton seek_btn;
        SplitContainer splitContainer3;
        DataGridView dgRacuni;
        SplitContainer splitContainer4;
        XUIButton copyInvoice;
        TableLayoutPanel tableLayoutPanel1;
        StatusStrip statusStrip1;
        ToolStripStatusLabel operater;
        ToolStripStatusLabel toolStripStatusLabel1;
        DataGridView dgItems;
        StatusStrip statusStrip2;
        ToolStripStatusLabel statusInfo;
        SplitContainer splitContainer5;
        Label label1;
        XUIButton storno_all_racun;
        MetroTextBox iznos_virman;
        MetroTextBox iznos_cek;
        MetroTextBox iznos_kartica;
        MetroTextBox iznos_gotovina;
        Label label3;
        XUIButton odustani;
        XUIButton storniraj;
        Label label6;
        Label label5;
        Label label4;
        Label labelRacun;
        Label labelBroj;
        Label labelIznos;
        ComboBox tip;
        MetroTextBox broj_legitimacije;
        Label label7;
        XUIButton obuka;
        XUIButton makeCopy;
        KryptonGroup groupBox;
        Label label8;
        MetroTextBox iznos_vaucer;
        XUIButton makeEInvoice;
        XUIButton napravi_otpremnicu;
        CheckBox select_all;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        DataGridViewTextBoxColumn _kolicina_u_bazi;
        DataGridViewTextBoxColumn __kolicina;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        DataGridViewTextBoxColumn idColumn;
        DataGridViewTextBoxColumn sifra;
        DataGridViewTextBoxColumn barCode;
        DataGridViewTextBoxColumn _____iznos;
        DataGridViewTextBoxColumn Naziv;
        DataGridViewTextBoxColumn __dopunski;
        DataGridViewTextBoxColumn _____naziv_pp;
        DataGridViewTextBoxColumn _Cach;
        DataGridViewTextBoxColumn _Card;
        DataGridViewTextBoxColumn _Check;
        DataGridViewTextBoxColumn _Wire_Transfer;
        DataGridViewTextBoxColumn _Mobile_Money;
        DataGridViewTextBoxColumn _Other;
        DataGridViewTextBoxColumn _Vaucher;
        CheckBox is_error;
        MetroTextBox drugo_iznos;
        Label label9;
        myClass myVar = new myClass();
        my_e_invoice eInvoiceClient = new my_e_invoice();
        /// <summary>
        /// Id of the receipt picked in dgRacuni, or 0 when none is picked; ItemsShow loads items by
        /// it and copyInvoice_Click acts only when it is above zero.
        /// </summary>
        long selectDG = 0;
        /// <summary>
        /// Name of this machine's scratch table, set in the constructor; every scratch-table
        /// statement below quotes it as the table name.
        /// </summary>
        string serverName = "";
        /// <summary>
        /// One shared font for all grid rows, sized by myClass._fonts at construction, so a later
        /// change to _fonts does not reach this form.
        /// </summary>
        Font fontReda = new Font("Microsoft Sans Serif", myClass._fonts, FontStyle.Regular);
        /// <summary>
        /// Prefixes kept parallel to the items of the tip combo box: index 0 holds the empty prefix
        /// of the placeholder entry, and each later index holds the prefix of the database row
        /// added at the same combo index.
        /// </summary>
        string[] strArraylist = new string[999];
        /// <summary>
        /// Prefix of the legal-entity type chosen in tip; it is empty when nothing or only the
        /// placeholder is chosen.
        /// </summary>
        string prefix = "";
        int tipRacuna = 0;
        string _transactionType = "";
        int tmp_invoiceType = 0;
        int _invoiceType = 0;
        IContainer components = null;

        public pregled_racuna() {
            InitializeComponent();
            dgRacuni.CellFormatting += new DataGridViewCellFormattingEventHandler(dgRacuni_CellFormatting);
            dgRacuni.CellClick += new DataGridViewCellEventHandler(dgRacuni_CellClick);
            dgRacuni.Dock = DockStyle.Fill;
            dgRacuni.BorderStyle = BorderStyle.None;
            dgRacuni.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(230, 242, 245);
            dgRacuni.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgRacuni.DefaultCellStyle.SelectionBackColor = Color.FromArgb(102, 165, 173);
            dgRacuni.DefaultCellStyle.SelectionForeColor = Color.FromArgb(14, 21, 29);
            dgRacuni.BackgroundColor = Color.White;
            dgRacuni.EnableHeadersVisualStyles = false;
            dgRacuni.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgRacuni.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(7, 87, 91);
            dgRacuni.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            // Row height follows the font size, for example a _fonts of 10 gives 30-pixel rows;
            // the items grid below gets the same styling.
            dgRacuni.RowTemplate.Height = myClass._fonts * 3;
            dgItems.CellFormatting += new DataGridViewCellFormattingEventHandler(dgStavke_CellFormatting);
            dgItems.Dock = DockStyle.Fill;
            dgItems.BorderStyle = BorderStyle.None;
            dgItems.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(230, 242, 245);
            dgItems.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgItems.DefaultCellStyle.SelectionBackColor = Color.FromArgb(102, 165, 173);
            dgItems.DefaultCellStyle.SelectionForeColor = Color.FromArgb(14, 21, 29);
            dgItems.BackgroundColor = Color.White;
            dgItems.EnableHeadersVisualStyles = false;
            dgItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgItems.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(7, 87, 91);
            dgItems.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgItems.RowTemplate.Height = myClass._fonts * 3;
            statusInfo.Text = "Nema označenog računa";
            dgItems.Dock = DockStyle.Fill;
            select_all.Click += new EventHandler(selectAll_Click);
            is_error.Click += new EventHandler(IsError_Click);
            // The table name takes the first three characters of the computer name, so "POS12"
            // gives "tmp_POS"; a name shorter than three characters makes Substring throw, and the
            // fallback "tmp_1" is used.
            try {
                serverName = SystemInformation.ComputerName.Substring(0, 3);
                serverName = "tmp_" + serverName;
            }
            catch {
                serverName = "tmp_1";
            }
            // An empty argument makes racuniShow use its default query, so the list opens on the
            // last month's receipts.
            racuniShow("");
            // Only the values 0 and 1 are handled; any other value leaves the training button as
            // the designer set it.
            if (myClass.training == 0) obuka.Visible = false;
            if (myClass.training == 1) obuka.Visible = true;
        }

        /// <summary>
        /// Checking copies each row's stored quantity into the editable quantity column, which
        /// selects every item in full; unchecking clears that column on every row.
        /// </summary>
        void selectAll_Click(System.Object sender, System.EventArgs e) {
            if (select_all.Checked)
                foreach (DataGridViewRow r in dgItems.Rows) {
                    r.Cells["__kolicina"].Value = r.Cells["_kolicina_u_bazi"].Value;
                }
            else
                foreach (DataGridViewRow r in dgItems.Rows) {
                    r.Cells["__kolicina"].Value = null;
                }
        }
        /// <summary>
        /// Checking fills every quantity from the stored one, like select all; unchecking leaves
        /// the quantities as they are.
        /// </summary>
        void IsError_Click(System.Object sender, System.EventArgs e) {
            if (is_error.Checked) {
                foreach (DataGridViewRow r in dgItems.Rows) {
                    r.Cells["__kolicina"].Value = r.Cells["_kolicina_u_bazi"].Value;
                }
            }
            else {
            }
        }

        /// <summary>
        /// Refills the tip combo box from the prefiksi table, adding a placeholder entry first so
        /// combo indexes and strArraylist indexes stay aligned.
        /// </summary>
        private void napuni_tip_box() {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                conn.Open();
                SQLiteCommand comm = new SQLiteCommand("SELECT * FROM prefiksi", conn);
                SQLiteDataReader reader = comm.ExecuteReader();
                tip.Items.Clear();
                tip.ResetText();
                string st, nz;
                int iz = 0;
                st = "";
                nz = "Izaberite ukoliko nije pravno lice";
                strArraylist[iz++] = st;
                tip.Items.Add(nz);
                while (reader.Read()) {
                    st = reader["prefix"].ToString();
                    nz = reader["naziv"].ToString();
                    strArraylist[iz++] = st;
                    tip.Items.Add(nz);
                }
                reader.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// A SelectedIndex of -1 is out of range for the array, so the catch resets the prefix to
        /// empty.
        /// </summary>
        private void tip_box_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                prefix = strArraylist[tip.SelectedIndex].ToString();
            }
            catch {
                prefix = "";
            }
        }

        private void dgRacuni_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Every row gets the form's one font, sized from myClass._fonts, so formatting a cell
            // creates no new font and, once set, changes no style.
            dgRacuni.Rows[e.RowIndex].DefaultCellStyle.Font = fontReda;
            dgRacuni.RowTemplate.Height = myClass._fonts * 3;
        }
        /// <summary>
        /// Keeps the items grid's rows on the same font and height as the receipt grid.
        /// </summary>
        private void dgStavke_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            dgItems.Rows[e.RowIndex].DefaultCellStyle.Font = fontReda;
            dgItems.RowTemplate.Height = myClass._fonts * 3;
        }
        /// <summary>
        /// The first selected cell is read as the receipt id and the third as the number shown in
        /// the status bar. Any failure, such as an empty cell, resets selectDG to 0, so later
        /// actions see no receipt.
        /// </summary>
        private void dgRacuni_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                selectDG = myVar.toInt64(dgRacuni.SelectedCells[0].Value.ToString());
                select_all.Checked = false;
                statusInfo.Text = "Označen račun broj " + dgRacuni.SelectedCells[2].Value.ToString();
                // The items grid is rebound on every click, which discards quantities typed for
                // the previous receipt.
                ItemsShow();
            }
            catch {
                selectDG = 0;
                select_all.Checked = false;
                statusInfo.Text = "Nema označenog računa";
            }
        }

        /// <summary>
        /// Loads the st_racuni rows whose id_racuna equals selectDG into the items grid. The
        /// connection is never opened here because the data adapter opens and closes it itself
        /// during Fill.
        /// </summary>
        private void ItemsShow() {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                try {
                    string sql = string.Format("select * from st_racuni where id_racuna = {0}", selectDG);
                    SQLiteCommand comm = new SQLiteCommand(sql, conn);
                    SQLiteDataAdapter da = new SQLiteDataAdapter(comm);
                    System.Data.DataSet ds = new System.Data.DataSet();
                    da.Fill(ds, "tmpItems");
                    // With column generation off, only the designer's columns appear, each bound
                    // to a result column by its data property name.
                    dgItems.AutoGenerateColumns = false;
                    dgItems.MultiSelect = false;
                    dgItems.DataSource = ds.Tables["tmpItems"];
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the receipt grid from the given SQL, or from a default query when the string is
        /// empty. Errors are shown in a message box and leave the grid as it was.
        /// </summary>
        private void racuniShow(string sql = "") {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                try {
                    DateTime ds = DateTime.Now;
                    ds = ds.AddMonths(-1);
                    string dt = ds.ToString("yyyyMMdd");
                    // The cutoff is the date one month back, written as an eight-digit yyyyMMdd
                    // number and compared with _datum. The default query also drops rows with
                    // invoiceType 4 and rows with a non-zero avans_id, and shows the newest id
                    // first.
                    if (sql.Length == 0) sql = " select * from racuni_view where _datum >= " + dt + "  and invoiceType != 4 and avans_id = 0 order by  id desc";
                    SQLiteCommand comm = new SQLiteCommand(sql, conn);
                    SQLiteDataAdapter da = new SQLiteDataAdapter(comm);
                    System.Data.DataSet ds2 = new System.Data.DataSet();
                    da.Fill(ds2, "tmpRacun");
                    dgRacuni.AutoGenerateColumns = false;
                    dgRacuni.MultiSelect = false;
                    dgRacuni.DataSource = ds2.Tables["tmpRacun"];
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
                conn.Close();
            }
        }
        /// <summary>
        /// Drops and recreates this machine's scratch table, so each call leaves it empty with the
        /// item columns listed below. On any error the exception text is shown and the form is
        /// disposed.
        /// </summary>
        private void kreirajTempTabelu() {
            try {
                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                    string sql = string.Format("drop table if EXISTS '{0}'; CREATE TABLE IF NOT EXISTS '{0}' " +
                       "([id] integer  PRIMARY KEY NOT NULL, [sifra] varchar(35)  NULL, [barCode] varchar(35)  NULL, [naziv] varchar(50)  NULL, [kolicina] float  NULL, [porez] integer  NULL, [cena] float  NULL,  [ukupno] float  NULL, [porezProc] integer  NULL, [storno] VARCHAR(1) DEFAULT 'N' NULL, [idArt] integer, [id_p_stope] integer, [oznaka_stope] varchar(2),  [jm] varchar(10),  [roba] integer  )", serverName);
                    conn.Open();
                    SQLiteCommand comm = new SQLiteCommand(sql, conn);
                    SQLiteDataReader read = comm.ExecuteReader();
                    read.Close();
                    read = null;
                    conn.Close();
                }
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
                Dispose();
            }
        }
        /// <summary>
        /// Removes this machine's scratch table; like creation, a failure shows the exception text
        /// and disposes the form.
        /// </summary>
        private void obrisiTempTabelu() {
            try {
                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                    // The name is quoted as in the create statement; without "if exists" a
                    // missing table raises the error handled below.
                    string sql = string.Format("drop table '{0}' ", serverName);
                    conn.Open();
                    SQLiteCommand comm = new SQLiteCommand(sql, conn);
                    SQLiteDataReader read = comm.ExecuteReader();
                    read.Close();
                    read = null;
                    conn.Close();
                }
            }
            catch (Exception e) {
                MessageBox.Show(e.ToString());
                Dispose();
            }
        }

        /// <summary>
        /// When a receipt is picked and the user confirms, switches the form into copy mode and
        /// fills the labels from that receipt's header row in racuni.
        /// </summary>
        private void copyInvoice_Click(object sender, EventArgs e) {
            if (selectDG > 0)
                if (MessageBox.Show("Odštampati kopiju računa", "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // The legal-entity types are reloaded, the copy button is shown, and the
                    // cancel-receipt button, receipt grid and payment group are hidden, so only
                    // the copy controls remain in use.
                    napuni_tip_box();
                    makeCopy.Visible = true;
                    broj_legitimacije.Text = "";
                    storniraj.Visible = false;
                    dgRacuni.Visible = false;
                    groupBox.Visible = false;
                    using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                        conn.Open();
                        string sql = string.Format("select * from racuni where id = {0}", selectDG);
                        SQLiteCommand comm = new SQLiteCommand(sql, conn);
                        SQLiteDataReader read = comm.ExecuteReader();
                        read.Read();
                        labelRacun.Text = read["datum"].ToString();
                        labelBroj.Text = "PFR broj računa: " + read["invoiceNumber"].ToString();
                        labelIznos.Text = "Ukupan iznos računa: " + read["ukupno"].ToString();
                        broj_legitimacije.Text = "";
                        // The prefix and ID number are cleared, so a copy starts with no buyer
                        // data from an earlier selection.
                        prefix = "";
                        read.Close();
                        conn.Close();
                    }
                }
        }

        private double iznos_racuna() {
            double iznosRacuna = 0;
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                string sql = string.Format("select sum(ukupno) as ukupno from '{0}'", serverName);
                conn.Open();
                SQLiteCommand comm = new SQLiteCommand(sql, conn);
                SQLiteDataReader read = comm.ExecuteReader();
                read.Read();
                iznosRacuna = myVar.toDouble(read["ukupno"].ToString());
                read.Close();
                conn.Close();
            }
            return Math.Round(iznosRacuna, 2);
        }
        /// <summary>
        /// Builds one advance item per tax label from the scratch table, each priced at its label's
        /// share of the amount actually paid.
        /// </summary>
        private List<Invoice.Item> invoice_itemAvans() {
            List<Invoice.Item> invoice_Items = new List<Invoice.Item>();
            double gotovina = myVar.toDouble(iznos_gotovina.Text);
            double kartica = myVar.toDouble(iznos_kartica.Text);
            double cek = myVar.toDouble(iznos_cek.Text);
            double virman = myVar.toDouble(iznos_virman.Text);
            double vaucer = 0;
            double mobilmoney = 0;
            double drugo = 0;
            // Only the cash, card, cheque and wire fields count; the voucher, mobile money and
            // other terms are fixed at zero.
            double placeno = gotovina + kartica + cek + virman + vaucer + mobilmoney + drugo;
            // Ratio of the amount paid to the full total: paying 250 on a total of 1000 gives
            // 0.25. With a zero total, the double division gives infinity or NaN instead of
            // throwing.
            double promil = placeno / iznos_racuna();
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr)) {
                // One row per tax label, with that label's summed total, ordered by tax
                // percentage.
                string sql = string.Format("select sum(ukupno) as ukupno , porezProc, porez, oznaka_stope, jm from '{0}' GROUP BY oznaka_stope ORDER BY porezProc", serverName);
                conn.Open();
                SQLiteCommand comm = new SQLiteCommand(sql, conn);
                SQLiteDataReader read = comm.ExecuteReader();
                while (read.Read()) {
                    string gTIN = "";
                    if (!myVar.IsValidGtin(gTIN)) gTIN = null;
                    // The label is upper-cased before matching, so a stored lower-case letter
                    // still hits its case.
                    String oznaka = read["oznaka_stope"].ToString().ToUpper();
                    double quantity = 1;
                    string jm = "";
                    try {
                        jm = jm.Substring(0, 32);
                    }
                    catch {
                    }
                    // The production flag chooses which set of tax labels is matched: the
                    // production set (Cyrillic, so a label stored in Latin letters is converted
                    // first) on one side, the other set below. A label that matches no case in
                    // the production switch leaves jm empty, so the item gets an empty name.
                    if (myClass.production == 1) {
                        switch (oznaka.ToSerbianCyrilic()) {
                            case "Ђ":
                                jm = "10: Аванс ";
                                break;
                            case "Е":
                                jm = "11: Аванс ";
                                break;
                            case "Г":
                                jm = "12: Аванс ";
                                break;
                            case "А":
                                jm = "13: Аванс ";
                                break;
                        }
                        oznaka = oznaka.ToSerbianCyrilic();
                        if (gTIN == null)
                            invoice_Items.Add(new Invoice.Item() {
                                name = jm,
                                quantity = quantity.ToString(CultureInfo.InvariantCulture),
                                labels = new[] { oznaka },
                                unitPrice = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture),
                                totalAmount = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture)

                            });
                        else
                            invoice_Items.Add(new Invoice.Item() {
                                name = jm,
                                quantity = quantity.ToString(CultureInfo.InvariantCulture),
                                labels = new[] { oznaka },
                                unitPrice = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture),
                                totalAmount = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture)
                            });
                    }
                    else {
                        // Outside production, the Latin labels E, B and N all map to 13, Ж maps to
                        // 10, T maps to 12, and any unlisted label falls to the default 11.
                        switch (oznaka) {
                            case "Ж":
                                jm = "10: Аванс ";
                                break;
                            case "A":
                                jm = "11: Аванс ";
                                break;
                            case "T":
                                jm = "12: Аванс ";
                                break;
                            case "E":
                                jm = "13: Аванс ";
                                break;
                            case "B":
                                jm = "13: Аванс ";
                                break;
                            case "N":
                                jm = "13: Аванс ";
                                break;
                            default:
                                jm = "11: Аванс ";
                                break;
                        }
                        // Each item has a quantity of 1, so the unit price equals the total. Both
                        // come from the group total times the ratio, rounded to two decimals and
                        // written with a dot as the decimal separator: a group of 600 at 0.25
                        // gives "150".
                        invoice_Items.Add(new Invoice.Item() {
                            name = jm,
                            quantity = quantity.ToString(CultureInfo.InvariantCulture),
                            labels = new[] { oznaka },
                            unitPrice = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(read["ukupno"].ToString()) * promil, 2).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                read.Close();
                conn.Close();
            }
            return invoice_Items;
        }
    }
}
