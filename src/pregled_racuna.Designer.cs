namespace ixvinix
{
    partial class pregled_racuna
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myPalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.getBarCode = new System.Windows.Forms.TextBox();
            this.seek_btn = new XanderUI.XUIButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.dgRacuni = new System.Windows.Forms.DataGridView();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sifra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._____iznos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Naziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.__dopunski = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._____naziv_pp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Cach = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Card = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Check = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Wire_Transfer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Mobile_Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Other = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Vaucher = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelRacun = new System.Windows.Forms.Label();
            this.labelBroj = new System.Windows.Forms.Label();
            this.labelIznos = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tip = new System.Windows.Forms.ComboBox();
            this.broj_legitimacije = new MetroFramework.Controls.MetroTextBox();
            this.groupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.iznos_gotovina = new MetroFramework.Controls.MetroTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.iznos_kartica = new MetroFramework.Controls.MetroTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.iznos_cek = new MetroFramework.Controls.MetroTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.iznos_virman = new MetroFramework.Controls.MetroTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.iznos_vaucer = new MetroFramework.Controls.MetroTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.drugo_iznos = new MetroFramework.Controls.MetroTextBox();
            this.makeCopy = new XanderUI.XUIButton();
            this.storniraj = new XanderUI.XUIButton();
            this.obuka = new XanderUI.XUIButton();
            this.odustani = new XanderUI.XUIButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.copyInvoice = new XanderUI.XUIButton();
            this.storno_all_racun = new XanderUI.XUIButton();
            this.makeEInvoice = new XanderUI.XUIButton();
            this.napravi_otpremnicu = new XanderUI.XUIButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.operater = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._kolicina_u_bazi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.__kolicina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.statusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.select_all = new System.Windows.Forms.CheckBox();
            this.is_error = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRacuni)).BeginInit();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPalette
            // 
            this.myPalette.FormStyles.FormMain.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(250, 250, 252);
            this.myPalette.FormStyles.FormMain.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(250, 250, 252);
            this.myPalette.FormStyles.FormMain.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.myPalette.FormStyles.FormMain.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.None;
            this.myPalette.FormStyles.FormMain.StateCommon.Border.Rounding = 15;
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(250, 250, 252);
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(250, 250, 252);
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.ButtonEdgeInset = 12;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.getBarCode);
            this.splitContainer1.Panel1.Controls.Add(this.seek_btn);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1200, 700);
            this.splitContainer1.SplitterDistance = 50;
            this.splitContainer1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.label2.Location = new System.Drawing.Point(12, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(270, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Broj, datum, kupac ili PIB";
            // 
            // getBarCode
            // 
            this.getBarCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getBarCode.Location = new System.Drawing.Point(290, 13);
            this.getBarCode.Name = "getBarCode";
            this.getBarCode.Size = new System.Drawing.Size(320, 24);
            this.getBarCode.TabIndex = 1;
            this.getBarCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.getBarCode_KeyPress);
            // 
            // seek_btn
            // 
            this.seek_btn.BackgroundColor = System.Drawing.Color.White;
            this.seek_btn.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.seek_btn.ButtonText = "Pronađi";
            this.seek_btn.ClickBackColor = System.Drawing.Color.White;
            this.seek_btn.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.seek_btn.CornerRadius = 5;
            this.seek_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seek_btn.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.seek_btn.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.seek_btn.HoverTextColor = System.Drawing.Color.Green;
            this.seek_btn.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.seek_btn.Location = new System.Drawing.Point(620, 9);
            this.seek_btn.Name = "seek_btn";
            this.seek_btn.Size = new System.Drawing.Size(130, 32);
            this.seek_btn.TabIndex = 2;
            this.seek_btn.TextColor = System.Drawing.Color.Green;
            this.seek_btn.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.seek_btn.Click += new System.EventHandler(this.seek_btn_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer2.Size = new System.Drawing.Size(1200, 646);
            this.splitContainer2.SplitterDistance = 720;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.dgRacuni);
            this.splitContainer3.Panel1.Controls.Add(this.labelRacun);
            this.splitContainer3.Panel1.Controls.Add(this.labelBroj);
            this.splitContainer3.Panel1.Controls.Add(this.labelIznos);
            this.splitContainer3.Panel1.Controls.Add(this.label7);
            this.splitContainer3.Panel1.Controls.Add(this.tip);
            this.splitContainer3.Panel1.Controls.Add(this.broj_legitimacije);
            this.splitContainer3.Panel1.Controls.Add(this.groupBox);
            this.splitContainer3.Panel1.Controls.Add(this.makeCopy);
            this.splitContainer3.Panel1.Controls.Add(this.storniraj);
            this.splitContainer3.Panel1.Controls.Add(this.obuka);
            this.splitContainer3.Panel1.Controls.Add(this.odustani);
            this.splitContainer3.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer3.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer3.Size = new System.Drawing.Size(720, 646);
            this.splitContainer3.SplitterDistance = 562;
            this.splitContainer3.TabIndex = 0;
            // 
            // dgRacuni
            // 
            this.dgRacuni.AllowUserToAddRows = false;
            this.dgRacuni.AllowUserToDeleteRows = false;
            this.dgRacuni.AutoGenerateColumns = false;
            this.dgRacuni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRacuni.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idColumn,
            this.sifra,
            this.barCode,
            this._____iznos,
            this.Naziv,
            this.__dopunski,
            this._____naziv_pp,
            this._Cach,
            this._Card,
            this._Check,
            this._Wire_Transfer,
            this._Mobile_Money,
            this._Other,
            this._Vaucher});
            this.dgRacuni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRacuni.Location = new System.Drawing.Point(0, 0);
            this.dgRacuni.MultiSelect = false;
            this.dgRacuni.Name = "dgRacuni";
            this.dgRacuni.ReadOnly = true;
            this.dgRacuni.RowHeadersVisible = false;
            this.dgRacuni.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRacuni.Size = new System.Drawing.Size(720, 562);
            this.dgRacuni.TabIndex = 0;
            // 
            // idColumn
            // 
            this.idColumn.DataPropertyName = "id";
            this.idColumn.HeaderText = "ID";
            this.idColumn.Name = "idColumn";
            this.idColumn.ReadOnly = true;
            this.idColumn.Width = 50;
            // 
            // sifra
            // 
            this.sifra.DataPropertyName = "datum";
            this.sifra.HeaderText = "Datum";
            this.sifra.Name = "sifra";
            this.sifra.ReadOnly = true;
            this.sifra.Width = 170;
            // 
            // barCode
            // 
            this.barCode.DataPropertyName = "invoiceNumber";
            this.barCode.HeaderText = "Broj računa";
            this.barCode.Name = "barCode";
            this.barCode.ReadOnly = true;
            this.barCode.Width = 180;
            // 
            // _____iznos
            // 
            this._____iznos.DataPropertyName = "ukupno";
            this._____iznos.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N2" };
            this._____iznos.HeaderText = "Iznos";
            this._____iznos.Name = "_____iznos";
            this._____iznos.ReadOnly = true;
            this._____iznos.Width = 100;
            // 
            // Naziv
            // 
            this.Naziv.DataPropertyName = "prodavac";
            this.Naziv.HeaderText = "Kasir";
            this.Naziv.Name = "Naziv";
            this.Naziv.ReadOnly = true;
            this.Naziv.Width = 120;
            // 
            // __dopunski
            // 
            this.__dopunski.DataPropertyName = "pib";
            this.__dopunski.HeaderText = "PIB kupca";
            this.__dopunski.Name = "__dopunski";
            this.__dopunski.ReadOnly = true;
            this.__dopunski.Width = 100;
            // 
            // _____naziv_pp
            // 
            this._____naziv_pp.DataPropertyName = "naziv_pp";
            this._____naziv_pp.HeaderText = "Kupac";
            this._____naziv_pp.Name = "_____naziv_pp";
            this._____naziv_pp.ReadOnly = true;
            this._____naziv_pp.Width = 180;
            // 
            // _Cach
            // 
            this._Cach.DataPropertyName = "_Cash";
            this._Cach.HeaderText = "Gotovina";
            this._Cach.Name = "_Cach";
            this._Cach.ReadOnly = true;
            this._Cach.Width = 90;
            // 
            // _Card
            // 
            this._Card.DataPropertyName = "_Card";
            this._Card.HeaderText = "Kartica";
            this._Card.Name = "_Card";
            this._Card.ReadOnly = true;
            this._Card.Width = 90;
            // 
            // _Check
            // 
            this._Check.DataPropertyName = "_Check";
            this._Check.HeaderText = "Ček";
            this._Check.Name = "_Check";
            this._Check.ReadOnly = true;
            this._Check.Width = 90;
            // 
            // _Wire_Transfer
            // 
            this._Wire_Transfer.DataPropertyName = "_Wire_Transfer";
            this._Wire_Transfer.HeaderText = "Virman";
            this._Wire_Transfer.Name = "_Wire_Transfer";
            this._Wire_Transfer.ReadOnly = true;
            this._Wire_Transfer.Width = 90;
            // 
            // _Mobile_Money
            // 
            this._Mobile_Money.DataPropertyName = "_Mobile_Money";
            this._Mobile_Money.HeaderText = "Instant plaćanje";
            this._Mobile_Money.Name = "_Mobile_Money";
            this._Mobile_Money.ReadOnly = true;
            this._Mobile_Money.Width = 90;
            // 
            // _Other
            // 
            this._Other.DataPropertyName = "_Other";
            this._Other.HeaderText = "Drugo";
            this._Other.Name = "_Other";
            this._Other.ReadOnly = true;
            this._Other.Width = 90;
            // 
            // _Vaucher
            // 
            this._Vaucher.DataPropertyName = "_Voucher";
            this._Vaucher.HeaderText = "Vaučer";
            this._Vaucher.Name = "_Vaucher";
            this._Vaucher.ReadOnly = true;
            this._Vaucher.Width = 90;
            // 
            // labelRacun
            // 
            this.labelRacun.AutoSize = true;
            this.labelRacun.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRacun.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.labelRacun.Location = new System.Drawing.Point(20, 20);
            this.labelRacun.Name = "labelRacun";
            this.labelRacun.Size = new System.Drawing.Size(60, 18);
            this.labelRacun.TabIndex = 1;
            this.labelRacun.Text = "Datum";
            // 
            // labelBroj
            // 
            this.labelBroj.AutoSize = true;
            this.labelBroj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBroj.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.labelBroj.Location = new System.Drawing.Point(20, 50);
            this.labelBroj.Name = "labelBroj";
            this.labelBroj.Size = new System.Drawing.Size(150, 18);
            this.labelBroj.TabIndex = 2;
            this.labelBroj.Text = "PFR broj računa:";
            // 
            // labelIznos
            // 
            this.labelIznos.AutoSize = true;
            this.labelIznos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIznos.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.labelIznos.Location = new System.Drawing.Point(20, 80);
            this.labelIznos.Name = "labelIznos";
            this.labelIznos.Size = new System.Drawing.Size(180, 18);
            this.labelIznos.TabIndex = 3;
            this.labelIznos.Text = "Ukupan iznos računa:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 122);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(300, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Kupac koji nije pravno lice: vrsta i broj isprave";
            // 
            // tip
            // 
            this.tip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tip.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tip.FormattingEnabled = true;
            this.tip.Location = new System.Drawing.Point(20, 142);
            this.tip.Name = "tip";
            this.tip.Size = new System.Drawing.Size(330, 26);
            this.tip.TabIndex = 5;
            this.tip.SelectedIndexChanged += new System.EventHandler(this.tip_box_SelectedIndexChanged);
            // 
            // broj_legitimacije
            // 
            this.broj_legitimacije.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.broj_legitimacije.Location = new System.Drawing.Point(360, 142);
            this.broj_legitimacije.Name = "broj_legitimacije";
            this.broj_legitimacije.Size = new System.Drawing.Size(200, 24);
            this.broj_legitimacije.TabIndex = 6;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.iznos_gotovina);
            this.groupBox.Controls.Add(this.label4);
            this.groupBox.Controls.Add(this.iznos_kartica);
            this.groupBox.Controls.Add(this.label5);
            this.groupBox.Controls.Add(this.iznos_cek);
            this.groupBox.Controls.Add(this.label6);
            this.groupBox.Controls.Add(this.iznos_virman);
            this.groupBox.Controls.Add(this.label8);
            this.groupBox.Controls.Add(this.iznos_vaucer);
            this.groupBox.Controls.Add(this.label9);
            this.groupBox.Controls.Add(this.drugo_iznos);
            this.groupBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBox.Location = new System.Drawing.Point(20, 185);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(540, 145);
            this.groupBox.TabIndex = 7;
            this.groupBox.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Povraćaj po načinu plaćanja";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Gotovina";
            // 
            // iznos_gotovina
            // 
            this.iznos_gotovina.Location = new System.Drawing.Point(100, 38);
            this.iznos_gotovina.Name = "iznos_gotovina";
            this.iznos_gotovina.Size = new System.Drawing.Size(150, 24);
            this.iznos_gotovina.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Kartica";
            // 
            // iznos_kartica
            // 
            this.iznos_kartica.Location = new System.Drawing.Point(100, 70);
            this.iznos_kartica.Name = "iznos_kartica";
            this.iznos_kartica.Size = new System.Drawing.Size(150, 24);
            this.iznos_kartica.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Ček";
            // 
            // iznos_cek
            // 
            this.iznos_cek.Location = new System.Drawing.Point(100, 102);
            this.iznos_cek.Name = "iznos_cek";
            this.iznos_cek.Size = new System.Drawing.Size(150, 24);
            this.iznos_cek.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(280, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Virman";
            // 
            // iznos_virman
            // 
            this.iznos_virman.Location = new System.Drawing.Point(370, 38);
            this.iznos_virman.Name = "iznos_virman";
            this.iznos_virman.Size = new System.Drawing.Size(150, 24);
            this.iznos_virman.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(280, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Vaučer";
            // 
            // iznos_vaucer
            // 
            this.iznos_vaucer.Location = new System.Drawing.Point(370, 70);
            this.iznos_vaucer.Name = "iznos_vaucer";
            this.iznos_vaucer.Size = new System.Drawing.Size(150, 24);
            this.iznos_vaucer.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(280, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Drugo";
            // 
            // drugo_iznos
            // 
            this.drugo_iznos.Location = new System.Drawing.Point(370, 102);
            this.drugo_iznos.Name = "drugo_iznos";
            this.drugo_iznos.Size = new System.Drawing.Size(150, 24);
            this.drugo_iznos.TabIndex = 12;
            // 
            // makeCopy
            // 
            this.makeCopy.BackgroundColor = System.Drawing.Color.White;
            this.makeCopy.ButtonImage = global::ixvinix.Properties.Resources.new_Print___01;
            this.makeCopy.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.makeCopy.ButtonText = "Štampa kopije";
            this.makeCopy.ClickBackColor = System.Drawing.Color.White;
            this.makeCopy.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.makeCopy.CornerRadius = 5;
            this.makeCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.makeCopy.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.makeCopy.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.makeCopy.HoverTextColor = System.Drawing.Color.Green;
            this.makeCopy.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.makeCopy.Location = new System.Drawing.Point(20, 345);
            this.makeCopy.Name = "makeCopy";
            this.makeCopy.Size = new System.Drawing.Size(160, 36);
            this.makeCopy.TabIndex = 8;
            this.makeCopy.TextColor = System.Drawing.Color.Green;
            this.makeCopy.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.makeCopy.Visible = false;
            this.makeCopy.Click += new System.EventHandler(this.makeCopy_Click);
            // 
            // storniraj
            // 
            this.storniraj.BackgroundColor = System.Drawing.Color.White;
            this.storniraj.ButtonImage = global::ixvinix.Properties.Resources.new_Print___01;
            this.storniraj.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.storniraj.ButtonText = "Refundiraj";
            this.storniraj.ClickBackColor = System.Drawing.Color.White;
            this.storniraj.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.storniraj.CornerRadius = 5;
            this.storniraj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.storniraj.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.storniraj.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.storniraj.HoverTextColor = System.Drawing.Color.Green;
            this.storniraj.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.storniraj.Location = new System.Drawing.Point(190, 345);
            this.storniraj.Name = "storniraj";
            this.storniraj.Size = new System.Drawing.Size(160, 36);
            this.storniraj.TabIndex = 9;
            this.storniraj.TextColor = System.Drawing.Color.Green;
            this.storniraj.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.storniraj.Visible = false;
            this.storniraj.Click += new System.EventHandler(this.storniraj_Click);
            // 
            // obuka
            // 
            this.obuka.BackgroundColor = System.Drawing.Color.White;
            this.obuka.ButtonImage = global::ixvinix.Properties.Resources.new_Print___01;
            this.obuka.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.obuka.ButtonText = "Obuka";
            this.obuka.ClickBackColor = System.Drawing.Color.White;
            this.obuka.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.obuka.CornerRadius = 5;
            this.obuka.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.obuka.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.obuka.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.obuka.HoverTextColor = System.Drawing.Color.Green;
            this.obuka.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.obuka.Location = new System.Drawing.Point(360, 345);
            this.obuka.Name = "obuka";
            this.obuka.Size = new System.Drawing.Size(160, 36);
            this.obuka.TabIndex = 10;
            this.obuka.TextColor = System.Drawing.Color.Green;
            this.obuka.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.obuka.Click += new System.EventHandler(this.obuka_Click);
            // 
            // odustani
            // 
            this.odustani.BackgroundColor = System.Drawing.Color.White;
            this.odustani.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.odustani.ButtonText = "Odustani";
            this.odustani.ClickBackColor = System.Drawing.Color.White;
            this.odustani.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.odustani.CornerRadius = 5;
            this.odustani.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.odustani.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.odustani.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.odustani.HoverTextColor = System.Drawing.Color.Green;
            this.odustani.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.odustani.Location = new System.Drawing.Point(530, 345);
            this.odustani.Name = "odustani";
            this.odustani.Size = new System.Drawing.Size(160, 36);
            this.odustani.TabIndex = 11;
            this.odustani.TextColor = System.Drawing.Color.Green;
            this.odustani.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.odustani.Click += new System.EventHandler(this.odustani_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.copyInvoice, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.storno_all_racun, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.makeEInvoice, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.napravi_otpremnicu, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(720, 58);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // copyInvoice
            // 
            this.copyInvoice.BackgroundColor = System.Drawing.Color.White;
            this.copyInvoice.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.copyInvoice.ButtonText = "Kopija";
            this.copyInvoice.ClickBackColor = System.Drawing.Color.White;
            this.copyInvoice.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.copyInvoice.CornerRadius = 5;
            this.copyInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.copyInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyInvoice.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.copyInvoice.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.copyInvoice.HoverTextColor = System.Drawing.Color.Green;
            this.copyInvoice.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.copyInvoice.Name = "copyInvoice";
            this.copyInvoice.TabIndex = 0;
            this.copyInvoice.TextColor = System.Drawing.Color.Green;
            this.copyInvoice.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.copyInvoice.Click += new System.EventHandler(this.copyInvoice_Click);
            // 
            // storno_all_racun
            // 
            this.storno_all_racun.BackgroundColor = System.Drawing.Color.White;
            this.storno_all_racun.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.storno_all_racun.ButtonText = "Refundacija";
            this.storno_all_racun.ClickBackColor = System.Drawing.Color.White;
            this.storno_all_racun.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.storno_all_racun.CornerRadius = 5;
            this.storno_all_racun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storno_all_racun.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.storno_all_racun.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.storno_all_racun.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.storno_all_racun.HoverTextColor = System.Drawing.Color.Green;
            this.storno_all_racun.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.storno_all_racun.Name = "storno_all_racun";
            this.storno_all_racun.TabIndex = 1;
            this.storno_all_racun.TextColor = System.Drawing.Color.Green;
            this.storno_all_racun.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.storno_all_racun.Click += new System.EventHandler(this.storno_all_racun_Click);
            // 
            // makeEInvoice
            // 
            this.makeEInvoice.BackgroundColor = System.Drawing.Color.White;
            this.makeEInvoice.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.makeEInvoice.ButtonText = "E-faktura";
            this.makeEInvoice.ClickBackColor = System.Drawing.Color.White;
            this.makeEInvoice.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.makeEInvoice.CornerRadius = 5;
            this.makeEInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.makeEInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.makeEInvoice.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.makeEInvoice.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.makeEInvoice.HoverTextColor = System.Drawing.Color.Green;
            this.makeEInvoice.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.makeEInvoice.Name = "makeEInvoice";
            this.makeEInvoice.TabIndex = 2;
            this.makeEInvoice.TextColor = System.Drawing.Color.Green;
            this.makeEInvoice.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.makeEInvoice.Click += new System.EventHandler(this.makeEInvoice_Click);
            // 
            // napravi_otpremnicu
            // 
            this.napravi_otpremnicu.BackgroundColor = System.Drawing.Color.White;
            this.napravi_otpremnicu.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.napravi_otpremnicu.ButtonText = "Otpremnica";
            this.napravi_otpremnicu.ClickBackColor = System.Drawing.Color.White;
            this.napravi_otpremnicu.ClickTextColor = System.Drawing.Color.FromArgb(119, 187, 63);
            this.napravi_otpremnicu.CornerRadius = 5;
            this.napravi_otpremnicu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.napravi_otpremnicu.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.napravi_otpremnicu.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.napravi_otpremnicu.HoverBackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.napravi_otpremnicu.HoverTextColor = System.Drawing.Color.Green;
            this.napravi_otpremnicu.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.napravi_otpremnicu.Name = "napravi_otpremnicu";
            this.napravi_otpremnicu.TabIndex = 3;
            this.napravi_otpremnicu.TextColor = System.Drawing.Color.Green;
            this.napravi_otpremnicu.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.napravi_otpremnicu.Click += new System.EventHandler(this.napravi_otpremnicu_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operater,
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            // 
            // operater
            // 
            this.operater.Name = "operater";
            this.operater.Text = "Pregled računa";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Računi poslednjih mesec dana";
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Panel1.Controls.Add(this.dgItems);
            this.splitContainer4.Panel1.Controls.Add(this.statusStrip2);
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer4.Size = new System.Drawing.Size(476, 646);
            this.splitContainer4.SplitterDistance = 562;
            this.splitContainer4.TabIndex = 0;
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.AutoGenerateColumns = false;
            this.dgItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this._kolicina_u_bazi,
            this.__kolicina,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgItems.Location = new System.Drawing.Point(0, 0);
            this.dgItems.Name = "dgItems";
            this.dgItems.RowHeadersVisible = false;
            this.dgItems.Size = new System.Drawing.Size(476, 540);
            this.dgItems.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "id";
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "sifra";
            this.dataGridViewTextBoxColumn2.HeaderText = "Šifra";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "naziv";
            this.dataGridViewTextBoxColumn3.HeaderText = "Naziv";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // _kolicina_u_bazi
            // 
            this._kolicina_u_bazi.DataPropertyName = "kolicina";
            this._kolicina_u_bazi.HeaderText = "Količina";
            this._kolicina_u_bazi.Name = "_kolicina_u_bazi";
            this._kolicina_u_bazi.ReadOnly = true;
            this._kolicina_u_bazi.Width = 65;
            // 
            // __kolicina
            // 
            this.__kolicina.HeaderText = "Povrat";
            this.__kolicina.Name = "__kolicina";
            this.__kolicina.Width = 65;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "prodajna_cena";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N2" };
            this.dataGridViewTextBoxColumn5.HeaderText = "Cena";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 80;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "ukupno";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle() { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "N2" };
            this.dataGridViewTextBoxColumn6.HeaderText = "Ukupno";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 90;
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusInfo});
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 1;
            // 
            // statusInfo
            // 
            this.statusInfo.Name = "statusInfo";
            this.statusInfo.Text = "Nema označenog računa";
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Panel1.Controls.Add(this.select_all);
            this.splitContainer5.Panel2.Controls.Add(this.is_error);
            this.splitContainer5.Size = new System.Drawing.Size(476, 80);
            this.splitContainer5.SplitterDistance = 236;
            this.splitContainer5.TabIndex = 0;
            // 
            // select_all
            // 
            this.select_all.AutoSize = true;
            this.select_all.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.select_all.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.select_all.Location = new System.Drawing.Point(12, 12);
            this.select_all.Name = "select_all";
            this.select_all.Size = new System.Drawing.Size(150, 20);
            this.select_all.TabIndex = 0;
            this.select_all.Text = "Sve količine";
            // 
            // is_error
            // 
            this.is_error.AutoSize = true;
            this.is_error.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.is_error.ForeColor = System.Drawing.Color.FromArgb(7, 87, 91);
            this.is_error.Location = new System.Drawing.Point(12, 12);
            this.is_error.Name = "is_error";
            this.is_error.Size = new System.Drawing.Size(150, 20);
            this.is_error.TabIndex = 0;
            this.is_error.Text = "Greška na računu";
            // 
            // pregled_racuna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(250, 252, 252);
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.splitContainer1);
            this.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)68;
            this.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)61;
            this.Name = "pregled_racuna";
            this.Palette = this.myPalette;
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.Text = "Pregled računa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRacuni)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
