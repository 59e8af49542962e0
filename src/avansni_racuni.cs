/*
 * Lists the invoices whose avans_id is non-zero and lets the user pick one, view its items, copy
 * its third column to the clipboard, or open the copy-print panel. It also builds one advance line
 * per tax label from a per-machine temp table. The constructor styles both grids, picks the temp
 * table name from the computer name into serverName, and loads the invoice list. A cell click
 * stores the row id in selectDG, which ItemsShow and copyInvoice_Click then use. kreirajTempTabelu
 * creates the table named by serverName, which iznos_racuna and invoice_itemAvans later aggregate,
 * so it has to exist and be filled before either runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using MetroFramework;
using MetroFramework.Controls;
using QRCoder;
using XanderUI;
using System.Drawing;
using System.ComponentModel;

namespace ixvinix
{
    public partial class avansni_racuni : KryptonForm
    {
        string verificationUrl;
        string verificationQRCode;
        string journal;

        KryptonPalette myPalette;

        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Label label2;
        private TextBox getBarCode;
        private XUIButton seek_btn;
        private SplitContainer splitContainer3;
        private DataGridView dgRacuni;
        private SplitContainer splitContainer4;
        private XUIButton copyInvoice;
        private TableLayoutPanel tableLayoutPanel1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel operater;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private DataGridView dgItems;
        private StatusStrip statusStrip2;
        private ToolStripStatusLabel statusInfo;
        private SplitContainer splitContainer5;
        private Label label1;
        private XUIButton storno_all_racun;
        private MetroTextBox iznos_virman;
        private MetroTextBox iznos_cek;
        private MetroTextBox iznos_kartica;
        private MetroTextBox iznos_gotovina;
        private Label label3;
        private XUIButton odustani;
        private XUIButton storniraj;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label labelRacun;
        private Label labelBroj;
        private Label labelIznos;
        private ComboBox InvoiceTypeBox;
        private MetroTextBox broj_legitimacije;
        private Label label7;
        private XUIButton TrainingButton;
        private XUIButton makeCopy;
        private KryptonGroup groupBox;
        private Label label8;
        private MetroTextBox iznos_vaucer;
        private XUIButton makeEInvoice;
        private XUIButton napravi_otpremnicu;
        private CheckBox select_all;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn _kolicina_u_bazi;
        private DataGridViewTextBoxColumn __kolicina;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn IdColumn;
        private DataGridViewTextBoxColumn sifra;
        private DataGridViewTextBoxColumn barCode;
        private DataGridViewTextBoxColumn _____iznos;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn __dopunski;
        private DataGridViewTextBoxColumn ItemNameColumn;
        private DataGridViewTextBoxColumn _Cach;
        private DataGridViewTextBoxColumn _Card;
        private DataGridViewTextBoxColumn _Check;
        private DataGridViewTextBoxColumn _Wire_Transfer;
        private DataGridViewTextBoxColumn _Mobile_Money;
        private DataGridViewTextBoxColumn _Other;
        private DataGridViewTextBoxColumn _Vaucher;
        private CheckBox is_error;
        private MetroTextBox drugo_iznos;
        private Label label9;
        private ListBox vezani_avansi;
        private Label ukupno_za_umanjenje_zbir;

        myClass myVar = new myClass();
        my_e_invoice EInvoice = new my_e_invoice();

        /// <summary>
        /// Id of the invoice row last clicked, read from the first selected cell. Zero means
        /// nothing is selected: copyInvoice_Click does nothing then, and ItemsShow would query id
        /// 0.
        /// </summary>
        private long selectDG = 0;
        /// <summary>
        /// Name of the temp table, built in the constructor. Every temp-table query in this form
        /// quotes it directly into its SQL.
        /// </summary>
        string serverName = "";
        /// <summary>
        /// Prefix codes kept in the same order as InvoiceTypeBox items, so a combo index picks its
        /// code. It has 999 fixed slots: index 0 is the placeholder and the rest hold the prefiksi
        /// rows.
        /// </summary>
        string[] strArraylist = new string[999];
        /// <summary>
        /// Prefix code chosen in InvoiceTypeBox. It is empty for the placeholder entry or an
        /// invalid index, and copyInvoice_Click clears it.
        /// </summary>
        string prefix = "";
        private int tipRacuna = 0;
        private string _transactionType = "";
        private int tmp_invoiceType = 0;
        private int _invoiceType = 0;
        private double _iznos_racuna = 0;
        private double IznosRacuna = 0;
        private bool all_invoice_allowed = false;
        private long id_print_invoice = 0;
        private IContainer components = null;

        public avansni_racuni()
        {
            InitializeComponent();
            // Formatting resets font and height on each cell paint; CellClick updates the
            // selection and reloads the items grid.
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
            // Row height scales with the configured font size, e.g. _fonts = 10 gives 30-pixel
            // rows; the CellFormatting handlers set the same value.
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

            // Both checkboxes copy stored quantities into the editable quantity column; see the
            // handlers for how they differ when unchecked.
            select_all.Click += new EventHandler(selectAll_Click);
            is_error.Click += new EventHandler(IsError_Click);

            try
            {
                // Uses the first three characters of the machine name, e.g. "POS01" gives
                // "tmp_POS". A name shorter than three characters makes Substring throw, and the
                // fallback name "tmp_1" is used instead.
                serverName = SystemInformation.ComputerName.Substring(0, 3);
                serverName = "tmp_" + serverName;
            }
            catch
            {
                serverName = "tmp_1";
            }

            // Called without SQL, so the default query loads every invoice with a non-zero
            // avans_id, newest first.
            racuniShow();

            // The training button is shown for training mode 1 and hidden for 0; any other value
            // leaves it as the designer set it.
            if (myClass.training == 0) TrainingButton.Visible = false;
            if (myClass.training == 1) TrainingButton.Visible = true;

            dgRacuni.CellMouseClick += DgRacuni_CellMouseClick;

        }

        /// <summary>
        /// A right-click on a data row copies that row's third cell to the clipboard. Header clicks
        /// (RowIndex -1) and empty values are ignored.
        /// </summary>
        private void DgRacuni_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0)
                {
                    string copy = dgRacuni.Rows[e.RowIndex].Cells[2].Value?.ToString();

                    Cursor.Current = Cursors.WaitCursor;
                    if (!String.IsNullOrEmpty(copy))
                    {
                        this.Focus();
                        try
                        {
                            bool clipboardSet = false;
                            // The clipboard can be briefly held by another process, which raises
                            // ExternalException, so the copy is retried up to 5 times, 100 ms
                            // apart.
                            int attempts = 5;
                            while (!clipboardSet && attempts > 0)
                            {
                                try
                                {
                                    Clipboard.SetText(copy);
                                    clipboardSet = true;
                                }
                                catch (System.Runtime.InteropServices.ExternalException)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    attempts--;
                                }
                            }

                            MessageBox.Show($"Kopirano: {copy}", "eRacuni", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception)
                        {
                            // Any other exception skips the confirmation message and is logged
                            // with the copied text.
                            myVar.LogFailure(copy);
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// When checked, every item row's editable quantity is set to its stored quantity; when
        /// unchecked, all editable quantities are cleared.
        /// </summary>
        private void selectAll_Click(object sender, EventArgs e)
        {
            if (select_all.Checked == true)
            {
                foreach (DataGridViewRow _row in dgItems.Rows)
                {
                    _row.Cells["__kolicina"].Value = _row.Cells["_kolicina_u_bazi"].Value;
                }
            }
            else
            {
                foreach (DataGridViewRow _row in dgItems.Rows)
                {
                    _row.Cells["__kolicina"].Value = null;
                }
            }
        }

        /// <summary>
        /// Same fill as select-all when checked, but unchecking leaves the quantities already
        /// entered.
        /// </summary>
        private void IsError_Click(object sender, EventArgs e)
        {
            if (is_error.Checked == true)
            {
                foreach (DataGridViewRow _row in dgItems.Rows)
                {
                    _row.Cells["__kolicina"].Value = _row.Cells["_kolicina_u_bazi"].Value;
                }
            }
        }

        #region napuni_tip_box
        /// <summary>
        /// Fills InvoiceTypeBox with a placeholder followed by one entry per prefiksi row, writing
        /// each code at the same index in strArraylist. Both are rebuilt from index 0 on each call.
        /// </summary>
        private void napuni_tip_box()
        {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM prefiksi", conn);
                SQLiteDataReader reader = cmd.ExecuteReader();

                InvoiceTypeBox.Items.Clear();
                InvoiceTypeBox.ResetText();

                string _idtip;
                string _opistip;
                int i = 0;
                _idtip = "";
                _opistip = "Izaberite ukoliko nije pravno lice";
                // The placeholder maps to an empty prefix, so choosing the first entry clears
                // prefix.
                strArraylist[i++] = _idtip;
                InvoiceTypeBox.Items.Add(_opistip);

                while (reader.Read())
                {
                    _idtip = reader["prefix"].ToString();
                    _opistip = reader["naziv"].ToString();
                    strArraylist[i++] = _idtip;
                    InvoiceTypeBox.Items.Add(_opistip);
                }

                reader.Close();
                conn.Close();
            }
        }
        #endregion

        /// <summary>
        /// Maps the selected combo index to its code. A -1 index (no selection) makes the array
        /// access throw, and prefix is reset to empty.
        /// </summary>
        private void tip_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                prefix = strArraylist[InvoiceTypeBox.SelectedIndex].ToString();
            }
            catch
            {
                prefix = "";
            }
        }

        #region formatirajDgRacuni
        /// <summary>
        /// Runs for every painted cell and sets the font on that cell's whole row, so font changes
        /// in myClass._fonts show on the next repaint.
        /// </summary>
        private void dgRacuni_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            dgRacuni.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", myClass._fonts, FontStyle.Regular);
            dgRacuni.RowTemplate.Height = myClass._fonts * 3;
        }
        #endregion

        #region formatirajDgStavke
        private void dgStavke_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            dgItems.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", myClass._fonts, FontStyle.Regular);
            dgItems.RowTemplate.Height = myClass._fonts * 3;
        }
        #endregion

        #region racuniGrid
        /// <summary>
        /// Assumes the first selected cell holds the invoice id and the third holds the number
        /// shown in the status bar. Any failure, such as an empty selection or a null value, resets
        /// selectDG to 0 and shows the no-selection status.
        /// </summary>
        private void dgRacuni_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                selectDG = myVar.toInt64(dgRacuni.SelectedCells[0].Value.ToString());
                select_all.Checked = false;
                statusInfo.Text = "Označen račun broj " + dgRacuni.SelectedCells[2].Value.ToString();
                // The items grid is reloaded only after a successful id parse, so it always
                // matches selectDG.
                ItemsShow();
            }
            catch
            {
                selectDG = 0;
                select_all.Checked = false;
                statusInfo.Text = "Nema označenog računa";
            }
        }
        #endregion

        #region izvlačenje stavki iz tabele
        /// <summary>
        /// Loads the st_racuni rows whose id_racuna equals selectDG into dgItems. Any database
        /// error is shown in a message box and the grid keeps its previous source.
        /// </summary>
        private void ItemsShow()
        {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                try
                {
                    string sqlTmp = string.Format("select * from st_racuni where id_racuna = {0}", selectDG);
                    SQLiteCommand cmd = new SQLiteCommand(sqlTmp, conn);
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    adapter.Fill(ds, "tmpItems");
                    // With AutoGenerateColumns off, only designer-defined columns appear, bound by
                    // their DataPropertyName. The quantity columns used by the select-all handlers
                    // therefore come from those definitions.
                    dgItems.AutoGenerateColumns = false;
                    dgItems.MultiSelect = false;
                    dgItems.DataSource = ds.Tables["tmpItems"];
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                conn.Close();
            }

        }
        #endregion

        #region prikaz details filikala   
        /// <summary>
        /// Binds dgRacuni to the result of the given SQL, or to the default query when the string
        /// is empty. Errors are reported in a message box and the grid is left unchanged.
        /// </summary>
        private void racuniShow(string sql = "")

        {
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                try
                {
                    string from_datum;
                    var date = DateTime.Now;
                    date = date.AddMonths(-1);
                    from_datum = date.ToString("yyyyMMdd");

                    // The default shows only rows with a non-zero avans_id, ordered by id
                    // descending so the newest come first.
                    if (sql.Length == 0) sql = " select * from racuni_view where  avans_id != 0 order by  id desc";

                    SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    adapter.Fill(ds, "tmpRacun");
                    dgRacuni.AutoGenerateColumns = false;
                    dgRacuni.MultiSelect = false;
                    dgRacuni.DataSource = ds.Tables["tmpRacun"];
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                conn.Close();
            }

        }
        #endregion

        #region temp tabele
        /// <summary>
        /// Creates a fresh item table named serverName. If creation fails, the error is shown and
        /// the form is disposed.
        /// </summary>
        private void kreirajTempTabelu()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                {
                    // The table is dropped first, so each call starts it empty even if an earlier
                    // session left rows behind.
                    string sql = string.Format("drop table if EXISTS '{0}'; CREATE TABLE IF NOT EXISTS '{0}' ([id] integer  PRIMARY KEY NOT NULL, [sifra] varchar(35)  NULL, [barCode] varchar(35)  NULL, [naziv] varchar(50)  NULL, [kolicina] float  NULL, [porez] integer  NULL, [cena] float  NULL,  [ukupno] float  NULL, [porezProc] integer  NULL, [storno] VARCHAR(1) DEFAULT 'N' NULL, [idArt] integer, [id_p_stope] integer, [oznaka_stope] varchar(2),  [jm] varchar(10),  [roba] integer, [popust] float DEFAULT 0, [cena_sa_popustom] float, [ukupno_sa_popustom] float )", serverName);

                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    reader.Close();
                    reader = null;
                    conn.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                this.Dispose();
            }
        }


        /// <summary>
        /// Drops the temp table. Errors, for example when the table does not exist, are ignored.
        /// </summary>
        private void obrisiTempTabelu()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                {
                    string sql = string.Format("drop table '{0}' ", serverName);

                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    reader.Close();
                    reader = null;
                    conn.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion 

        /// <summary>
        /// Only acts when an invoice is selected and the user confirms. It reloads the prefix list,
        /// switches to the copy panel (makeCopy shown; storniraj, invoice grid and group box
        /// hidden), and fills the labels from the racuni header row.
        /// </summary>
        private void copyInvoice_Click(object sender, EventArgs e)
        {
            if (selectDG > 0)
            {
                if (MessageBox.Show("Odštampati kopiju računa", "ERacuni", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.napuni_tip_box();
                    makeCopy.Visible = true;
                    broj_legitimacije.Text = "";
                    storniraj.Visible = false;

                    dgRacuni.Visible = false;
                    groupBox.Visible = false;

                    using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                    {
                        conn.Open();


                        string sqlTmp = string.Format("select * from racuni where id = {0}", selectDG);
                        SQLiteCommand cmd = new SQLiteCommand(sqlTmp, conn);

                        SQLiteDataReader reader = cmd.ExecuteReader();
                        // Only the first matching racuni row is read; the id is expected to match
                        // exactly one row.
                        reader.Read();

                        labelRacun.Text = reader["datum"].ToString();
                        labelBroj.Text = "PFR broj računa: " + reader["invoiceNumber"].ToString();
                        labelIznos.Text = "Ukupan iznos računa: " + reader["ukupno"].ToString();

                        broj_legitimacije.Text = "";

                        // Clearing prefix here means a copy starts with no buyer prefix until the
                        // user picks one in InvoiceTypeBox.
                        prefix = "";

                        reader.Close();
                        conn.Close();
                    }
                }
            }
        }

        #region iznosRacuna
        /// <summary>
        /// Sums ukupno over the temp table and rounds the total to two decimals, e.g. 100.004 + 50
        /// gives 150.00. invoice_itemAvans divides by this value.
        /// </summary>
        private double iznos_racuna()
        {
            double dec = 0.0;
            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                string sqlTmp = string.Format("select sum(ukupno) as ukupno from '{0}'", serverName);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlTmp, conn);

                SQLiteDataReader reader = cmd.ExecuteReader();
                reader.Read();
                dec = myVar.toDouble(reader["ukupno"].ToString());

                reader.Close();
                conn.Close();
            }

            return Math.Round(dec, 2);
        }
        #endregion

        #region genersanje NSO za avans
        /// <summary>
        /// Builds one invoice item per tax label (oznaka_stope) in the temp table. Each item has
        /// quantity 1, and its price is the label's total scaled by the share of the invoice total
        /// that was entered as paid.
        /// </summary>
        private List<Invoice.Item> invoice_itemAvans()
        {
            List<Invoice.Item> items = new List<Invoice.Item>();

            // ukupna uplacen iznos
            double iznos_gotovina = myVar.toDouble(this.iznos_gotovina.Text);
            double iznos_kartica = myVar.toDouble(this.iznos_kartica.Text);
            double iznos_cek = myVar.toDouble(this.iznos_cek.Text);
            double iznos_virman = myVar.toDouble(this.iznos_virman.Text);
            double iznos_mobilni_novac = 0;
            double iznos_ostalo = 0;
            double iznos_vaucer = 0;
            // Mobile money, other and voucher are fixed at 0, so only the cash, card, cheque and
            // wire text boxes count toward the paid amount.
            double uneti_iznos = iznos_gotovina + iznos_kartica + iznos_cek + iznos_virman + iznos_mobilni_novac + iznos_ostalo + iznos_vaucer;
            // Share of the invoice covered by this payment, e.g. 300 entered against a 1200 total
            // gives 0.25.
            double procenat_uplate = uneti_iznos / iznos_racuna();

            using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
            {
                // GROUP BY gives one row per tax label, ordered by rate. porezProc, porez and jm
                // come from some row in each group, so the grouping assumes they are the same for
                // all items with that label.
                string sqlTmp = string.Format("select sum(ukupno) as ukupno , porezProc, porez, oznaka_stope, jm from '{0}' GROUP BY oznaka_stope ORDER BY porezProc", serverName);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlTmp, conn);

                SQLiteDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // gtin starts empty, so IsValidGtin decides once whether it becomes null. Both
                    // branches below build the same item, so the output does not depend on it.
                    var gtin = "";
                    if (!myVar.IsValidGtin(gtin)) gtin = null;

                    string lable = reader["oznaka_stope"].ToString().ToUpper();
                    string currentRate = lable;
                    var artVrednost = Math.Round(myVar.vrednost_poreza(myVar.toDouble(reader["ukupno"].ToString()), myVar.toDouble(reader["porezProc"].ToString())) * procenat_uplate, 2);
                    // Each label becomes one unit priced at the scaled group total, e.g. a group
                    // total of 1000 with share 0.25 gives unitPrice and totalAmount "250".
                    var quan = 1.0000;
                    string jm = "";

                    // polje DEskricpions je ograaničeno na 35 karaktera
                    try
                    {
                        // jm is still empty here, so Substring throws and the catch leaves it
                        // empty; the item name is set by the switches below.
                        jm = jm.Substring(0, 32);
                    }
                    catch
                    {
                    }

                    // In production mode, labels are matched as Cyrillic letters and converted to
                    // Serbian Cyrillic before being sent.
                    if (myClass.production == 1)
                    {
                        // A label with no case here leaves jm empty, so the line goes
                        // out with an empty name.
                        switch (lable)
                        {
                            case "Ђ": jm = "10: Аванс "; break;
                            case "Е": jm = "11: Аванс "; break;
                            case "Г": jm = "12: Аванс "; break;
                            case "А": jm = "13: Аванс "; break;
                            default: break;
                        }
                        // The converted label is the one put into the item's labels array; the
                        // switch above matched the label before conversion.
                        lable = lable.ToSerbianCyrilic();

                        // kada nema bar koda
                        if (gtin == null)
                        {
                           
                            // Amounts are formatted with InvariantCulture so the decimal separator
                            // is always a dot, whatever the machine locale.
                            items.Add(new Invoice.Item
                            {
                                name = jm,
                                quantity = quan.ToString(),
                                labels = new[] { lable },

                                unitPrice = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture),
                                totalAmount = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture)
                            });
                        }
                        else
                        {
                            items.Add(new Invoice.Item
                            {
                                name = jm,
                                quantity = quan.ToString(),
                                labels = new[] { lable },
                                unitPrice = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture),
                                totalAmount = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture)
                            });
                        }
                    }
                    else
                    {
                        // EKSPIRIMENT

                        switch (lable)
                        {
                            case "Ж": jm = "10: Аванс "; break;
                            case "A": jm = "11: Аванс "; break;
                            case "T": jm = "12: Аванс "; break;
                            case "E": jm = "13: Аванс "; break;
                            case "B": jm = "13: Аванс "; break;
                            case "N": jm = "13: Аванс "; break;
                            default: jm = "11: Аванс "; break;
                        }

                        // Outside production, labels are matched as Latin letters, with 'Ж' as the
                        // one Cyrillic case, and any unmatched label falls back to the "11" name.
                        // The label is sent in Serbian Latin.
                        lable = lable.ToSerbianLatin();
                        items.Add(new Invoice.Item
                        {
                            name = jm,
                            quantity = quan.ToString(),
                            labels = new[] { lable },
                            unitPrice = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(reader["ukupno"].ToString()) * procenat_uplate, 2).ToString(CultureInfo.InvariantCulture)
                    });

                    }
                }

                reader.Close();
                conn.Close();
            }
            // Returns the items in rate order; the list is empty when the temp table has no rows.
            return items;
        }
        #endregion
    }
}
