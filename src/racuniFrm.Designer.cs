namespace ixvinix
{
    partial class racuniFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myPalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.loginPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.korisnickoIme = new MetroFramework.Controls.MetroTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lozinka = new MetroFramework.Controls.MetroTextBox();
            this.prijava = new XanderUI.XUIButton();
            this.prodajaPanel = new System.Windows.Forms.Panel();
            this.kasirLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.artikal = new MetroFramework.Controls.MetroTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.kolicina = new MetroFramework.Controls.MetroTextBox();
            this.dodaj = new XanderUI.XUIButton();
            this.dgKorpa = new System.Windows.Forms.DataGridView();
            this.sifraCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazivCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kolicinaCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cenaCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ukupnoCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oznakaCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ukupnoLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.iznos_gotovina = new MetroFramework.Controls.MetroTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.iznos_kartica = new MetroFramework.Controls.MetroTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.iznos_cek = new MetroFramework.Controls.MetroTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.iznos_virman = new MetroFramework.Controls.MetroTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.iznos_vaucer = new MetroFramework.Controls.MetroTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.drugo_iznos = new MetroFramework.Controls.MetroTextBox();
            this.avansni = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.kupac = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.referentni_racun = new MetroFramework.Controls.MetroTextBox();
            this.izdaj = new XanderUI.XUIButton();
            this.loginPanel.SuspendLayout();
            this.prodajaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKorpa)).BeginInit();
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
            // loginPanel
            // 
            this.loginPanel.Controls.Add(this.label1);
            this.loginPanel.Controls.Add(this.korisnickoIme);
            this.loginPanel.Controls.Add(this.label2);
            this.loginPanel.Controls.Add(this.lozinka);
            this.loginPanel.Controls.Add(this.prijava);
            this.loginPanel.Location = new System.Drawing.Point(12, 12);
            this.loginPanel.Name = "loginPanel";
            this.loginPanel.Size = new System.Drawing.Size(820, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label1.Location = new System.Drawing.Point(8, 14);
            this.label1.Name = "label1";
            this.label1.Text = "Korisničko ime";
            // 
            // korisnickoIme
            // 
            this.korisnickoIme.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.korisnickoIme.Location = new System.Drawing.Point(140, 11);
            this.korisnickoIme.Name = "korisnickoIme";
            this.korisnickoIme.Size = new System.Drawing.Size(180, 24);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label2.Location = new System.Drawing.Point(340, 14);
            this.label2.Name = "label2";
            this.label2.Text = "Lozinka";
            // 
            // lozinka
            // 
            this.lozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lozinka.Location = new System.Drawing.Point(412, 11);
            this.lozinka.Name = "lozinka";
            this.lozinka.Size = new System.Drawing.Size(150, 24);
            this.lozinka.PasswordChar = '*';
            // 
            // prijava
            // 
            this.prijava.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.prijava.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.prijava.ButtonText = "Prijava";
            this.prijava.ClickBackColor = System.Drawing.Color.White;
            this.prijava.ClickTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.prijava.CornerRadius = 5;
            this.prijava.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prijava.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.prijava.HoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.prijava.HoverTextColor = System.Drawing.Color.Green;
            this.prijava.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.prijava.Location = new System.Drawing.Point(582, 7);
            this.prijava.Name = "prijava";
            this.prijava.Size = new System.Drawing.Size(120, 32);
            this.prijava.TextColor = System.Drawing.Color.Green;
            this.prijava.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.prijava.Click += new System.EventHandler(this.prijava_Click);
            // 
            // prodajaPanel
            // 
            this.prodajaPanel.Controls.Add(this.kasirLabel);
            this.prodajaPanel.Controls.Add(this.label3);
            this.prodajaPanel.Controls.Add(this.artikal);
            this.prodajaPanel.Controls.Add(this.label4);
            this.prodajaPanel.Controls.Add(this.kolicina);
            this.prodajaPanel.Controls.Add(this.dodaj);
            this.prodajaPanel.Controls.Add(this.dgKorpa);
            this.prodajaPanel.Controls.Add(this.ukupnoLabel);
            this.prodajaPanel.Controls.Add(this.label5);
            this.prodajaPanel.Controls.Add(this.iznos_gotovina);
            this.prodajaPanel.Controls.Add(this.label6);
            this.prodajaPanel.Controls.Add(this.iznos_kartica);
            this.prodajaPanel.Controls.Add(this.label7);
            this.prodajaPanel.Controls.Add(this.iznos_cek);
            this.prodajaPanel.Controls.Add(this.label8);
            this.prodajaPanel.Controls.Add(this.iznos_virman);
            this.prodajaPanel.Controls.Add(this.label9);
            this.prodajaPanel.Controls.Add(this.iznos_vaucer);
            this.prodajaPanel.Controls.Add(this.label10);
            this.prodajaPanel.Controls.Add(this.drugo_iznos);
            this.prodajaPanel.Controls.Add(this.avansni);
            this.prodajaPanel.Controls.Add(this.label11);
            this.prodajaPanel.Controls.Add(this.kupac);
            this.prodajaPanel.Controls.Add(this.label12);
            this.prodajaPanel.Controls.Add(this.referentni_racun);
            this.prodajaPanel.Controls.Add(this.izdaj);
            this.prodajaPanel.Location = new System.Drawing.Point(12, 12);
            this.prodajaPanel.Name = "prodajaPanel";
            this.prodajaPanel.Size = new System.Drawing.Size(820, 540);
            this.prodajaPanel.Visible = false;
            // 
            // kasirLabel
            // 
            this.kasirLabel.AutoSize = true;
            this.kasirLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kasirLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.kasirLabel.Location = new System.Drawing.Point(8, 8);
            this.kasirLabel.Name = "kasirLabel";
            this.kasirLabel.Text = "Kasir:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label3.Location = new System.Drawing.Point(8, 44);
            this.label3.Name = "label3";
            this.label3.Text = "Artikal (šifra, bar kod, naziv)";
            // 
            // artikal
            // 
            this.artikal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.artikal.Location = new System.Drawing.Point(250, 41);
            this.artikal.Name = "artikal";
            this.artikal.Size = new System.Drawing.Size(270, 24);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label4.Location = new System.Drawing.Point(530, 44);
            this.label4.Name = "label4";
            this.label4.Text = "Količina";
            // 
            // kolicina
            // 
            this.kolicina.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kolicina.Location = new System.Drawing.Point(605, 41);
            this.kolicina.Name = "kolicina";
            this.kolicina.Size = new System.Drawing.Size(70, 24);
            this.kolicina.Text = "1";
            // 
            // dodaj
            // 
            this.dodaj.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dodaj.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.dodaj.ButtonText = "Dodaj";
            this.dodaj.ClickBackColor = System.Drawing.Color.White;
            this.dodaj.ClickTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.dodaj.CornerRadius = 5;
            this.dodaj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dodaj.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.dodaj.HoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dodaj.HoverTextColor = System.Drawing.Color.Green;
            this.dodaj.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.dodaj.Location = new System.Drawing.Point(688, 37);
            this.dodaj.Name = "dodaj";
            this.dodaj.Size = new System.Drawing.Size(120, 32);
            this.dodaj.TextColor = System.Drawing.Color.Green;
            this.dodaj.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.dodaj.Click += new System.EventHandler(this.dodaj_Click);
            // 
            // dgKorpa
            // 
            this.dgKorpa.AllowUserToAddRows = false;
            this.dgKorpa.AllowUserToDeleteRows = false;
            this.dgKorpa.BackgroundColor = System.Drawing.Color.White;
            this.dgKorpa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgKorpa.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sifraCol,
            this.nazivCol,
            this.kolicinaCol,
            this.cenaCol,
            this.ukupnoCol,
            this.oznakaCol});
            this.dgKorpa.Location = new System.Drawing.Point(8, 80);
            this.dgKorpa.Name = "dgKorpa";
            this.dgKorpa.ReadOnly = true;
            this.dgKorpa.RowHeadersVisible = false;
            this.dgKorpa.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgKorpa.Size = new System.Drawing.Size(800, 280);
            // 
            // sifraCol
            // 
            this.sifraCol.HeaderText = "Šifra";
            this.sifraCol.Name = "sifraCol";
            this.sifraCol.Width = 80;
            // 
            // nazivCol
            // 
            this.nazivCol.HeaderText = "Naziv";
            this.nazivCol.Name = "nazivCol";
            this.nazivCol.Width = 358;
            // 
            // kolicinaCol
            // 
            this.kolicinaCol.HeaderText = "Količina";
            this.kolicinaCol.Name = "kolicinaCol";
            this.kolicinaCol.Width = 90;
            // 
            // cenaCol
            // 
            this.cenaCol.HeaderText = "Cena";
            this.cenaCol.Name = "cenaCol";
            this.cenaCol.Width = 100;
            // 
            // ukupnoCol
            // 
            this.ukupnoCol.HeaderText = "Ukupno";
            this.ukupnoCol.Name = "ukupnoCol";
            this.ukupnoCol.Width = 110;
            // 
            // oznakaCol
            // 
            this.oznakaCol.HeaderText = "Oznaka";
            this.oznakaCol.Name = "oznakaCol";
            this.oznakaCol.Width = 60;
            // 
            // ukupnoLabel
            // 
            this.ukupnoLabel.AutoSize = true;
            this.ukupnoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ukupnoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.ukupnoLabel.Location = new System.Drawing.Point(560, 370);
            this.ukupnoLabel.Name = "ukupnoLabel";
            this.ukupnoLabel.Text = "Ukupno: 0.00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label5.Location = new System.Drawing.Point(8, 413);
            this.label5.Name = "label5";
            this.label5.Text = "Gotovina";
            // 
            // iznos_gotovina
            // 
            this.iznos_gotovina.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iznos_gotovina.Location = new System.Drawing.Point(98, 410);
            this.iznos_gotovina.Name = "iznos_gotovina";
            this.iznos_gotovina.Size = new System.Drawing.Size(160, 24);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label6.Location = new System.Drawing.Point(280, 413);
            this.label6.Name = "label6";
            this.label6.Text = "Kartica";
            // 
            // iznos_kartica
            // 
            this.iznos_kartica.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iznos_kartica.Location = new System.Drawing.Point(370, 410);
            this.iznos_kartica.Name = "iznos_kartica";
            this.iznos_kartica.Size = new System.Drawing.Size(160, 24);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label7.Location = new System.Drawing.Point(552, 413);
            this.label7.Name = "label7";
            this.label7.Text = "Ček";
            // 
            // iznos_cek
            // 
            this.iznos_cek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iznos_cek.Location = new System.Drawing.Point(642, 410);
            this.iznos_cek.Name = "iznos_cek";
            this.iznos_cek.Size = new System.Drawing.Size(160, 24);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label8.Location = new System.Drawing.Point(8, 451);
            this.label8.Name = "label8";
            this.label8.Text = "Virman";
            // 
            // iznos_virman
            // 
            this.iznos_virman.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iznos_virman.Location = new System.Drawing.Point(98, 448);
            this.iznos_virman.Name = "iznos_virman";
            this.iznos_virman.Size = new System.Drawing.Size(160, 24);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label9.Location = new System.Drawing.Point(280, 451);
            this.label9.Name = "label9";
            this.label9.Text = "Vaučer";
            // 
            // iznos_vaucer
            // 
            this.iznos_vaucer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iznos_vaucer.Location = new System.Drawing.Point(370, 448);
            this.iznos_vaucer.Name = "iznos_vaucer";
            this.iznos_vaucer.Size = new System.Drawing.Size(160, 24);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label10.Location = new System.Drawing.Point(552, 451);
            this.label10.Name = "label10";
            this.label10.Text = "Drugo";
            // 
            // drugo_iznos
            // 
            this.drugo_iznos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drugo_iznos.Location = new System.Drawing.Point(642, 448);
            this.drugo_iznos.Name = "drugo_iznos";
            this.drugo_iznos.Size = new System.Drawing.Size(160, 24);
            // 
            // avansni
            // 
            this.avansni.AutoSize = true;
            this.avansni.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avansni.ForeColor = System.Drawing.Color.Green;
            this.avansni.Location = new System.Drawing.Point(8, 495);
            this.avansni.Name = "avansni";
            this.avansni.Text = "Avansni račun";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label11.Location = new System.Drawing.Point(8, 373);
            this.label11.Name = "label11";
            this.label11.Text = "Kupac";
            // 
            // kupac
            // 
            this.kupac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kupac.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kupac.Location = new System.Drawing.Point(98, 370);
            this.kupac.Name = "kupac";
            this.kupac.Size = new System.Drawing.Size(420, 24);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label12.Location = new System.Drawing.Point(180, 498);
            this.label12.Name = "label12";
            this.label12.Text = "Referentni račun";
            // 
            // referentni_racun
            // 
            this.referentni_racun.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.referentni_racun.Location = new System.Drawing.Point(330, 495);
            this.referentni_racun.Name = "referentni_racun";
            this.referentni_racun.Size = new System.Drawing.Size(300, 24);
            // 
            // izdaj
            // 
            this.izdaj.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.izdaj.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.izdaj.ButtonText = "Izdaj račun";
            this.izdaj.ClickBackColor = System.Drawing.Color.White;
            this.izdaj.ClickTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.izdaj.CornerRadius = 5;
            this.izdaj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.izdaj.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.izdaj.HoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.izdaj.HoverTextColor = System.Drawing.Color.Green;
            this.izdaj.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.izdaj.Location = new System.Drawing.Point(648, 488);
            this.izdaj.Name = "izdaj";
            this.izdaj.Size = new System.Drawing.Size(160, 32);
            this.izdaj.TextColor = System.Drawing.Color.Green;
            this.izdaj.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.izdaj.Click += new System.EventHandler(this.izdaj_Click);
            // 
            // racuniFrm
            // 
            this.AcceptButton = this.prijava;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(250, 252, 252);
            this.ClientSize = new System.Drawing.Size(844, 564);
            this.Controls.Add(this.prodajaPanel);
            this.Controls.Add(this.loginPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.GroupBoxClient;
            this.MaximizeBox = false;
            this.Name = "racuniFrm";
            this.Palette = this.myPalette;
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.Text = "Računi";
            this.loginPanel.ResumeLayout(false);
            this.loginPanel.PerformLayout();
            this.prodajaPanel.ResumeLayout(false);
            this.prodajaPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKorpa)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPalette myPalette;
        private System.Windows.Forms.Panel loginPanel;
        private System.Windows.Forms.Label label1;
        private MetroFramework.Controls.MetroTextBox korisnickoIme;
        private System.Windows.Forms.Label label2;
        private MetroFramework.Controls.MetroTextBox lozinka;
        private XanderUI.XUIButton prijava;
        private System.Windows.Forms.Panel prodajaPanel;
        private System.Windows.Forms.Label kasirLabel;
        private System.Windows.Forms.Label label3;
        private MetroFramework.Controls.MetroTextBox artikal;
        private System.Windows.Forms.Label label4;
        private MetroFramework.Controls.MetroTextBox kolicina;
        private XanderUI.XUIButton dodaj;
        private System.Windows.Forms.DataGridView dgKorpa;
        private System.Windows.Forms.DataGridViewTextBoxColumn sifraCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazivCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn kolicinaCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn cenaCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn ukupnoCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn oznakaCol;
        private System.Windows.Forms.Label ukupnoLabel;
        private System.Windows.Forms.Label label5;
        private MetroFramework.Controls.MetroTextBox iznos_gotovina;
        private System.Windows.Forms.Label label6;
        private MetroFramework.Controls.MetroTextBox iznos_kartica;
        private System.Windows.Forms.Label label7;
        private MetroFramework.Controls.MetroTextBox iznos_cek;
        private System.Windows.Forms.Label label8;
        private MetroFramework.Controls.MetroTextBox iznos_virman;
        private System.Windows.Forms.Label label9;
        private MetroFramework.Controls.MetroTextBox iznos_vaucer;
        private System.Windows.Forms.Label label10;
        private MetroFramework.Controls.MetroTextBox drugo_iznos;
        private System.Windows.Forms.CheckBox avansni;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox kupac;
        private System.Windows.Forms.Label label12;
        private MetroFramework.Controls.MetroTextBox referentni_racun;
        private XanderUI.XUIButton izdaj;
    }
}
