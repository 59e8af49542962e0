namespace ixvinix
{
    partial class system_table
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(system_table));
            this.myPalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.nazivBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pibBox = new System.Windows.Forms.TextBox();
            this.mbBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.syncPeriod = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.printerBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.xxx = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.printerBox)).BeginInit();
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Naziv";
            // 
            // nazivBox
            // 
            this.nazivBox.AcceptsReturn = true;
            this.nazivBox.AcceptsTab = true;
            this.nazivBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nazivBox.Location = new System.Drawing.Point(65, 43);
            this.nazivBox.MaxLength = 25;
            this.nazivBox.Name = "nazivBox";
            this.nazivBox.Size = new System.Drawing.Size(238, 22);
            this.nazivBox.TabIndex = 78;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(348, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "PIB";
            // 
            // pibBox
            // 
            this.pibBox.AcceptsReturn = true;
            this.pibBox.AcceptsTab = true;
            this.pibBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pibBox.Location = new System.Drawing.Point(378, 43);
            this.pibBox.MaxLength = 25;
            this.pibBox.Name = "pibBox";
            this.pibBox.Size = new System.Drawing.Size(137, 22);
            this.pibBox.TabIndex = 80;
            // 
            // mbBox
            // 
            this.mbBox.AcceptsReturn = true;
            this.mbBox.AcceptsTab = true;
            this.mbBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mbBox.Location = new System.Drawing.Point(604, 43);
            this.mbBox.MaxLength = 25;
            this.mbBox.Name = "mbBox";
            this.mbBox.Size = new System.Drawing.Size(170, 22);
            this.mbBox.TabIndex = 82;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(537, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 81;
            this.label3.Text = "Matični broj";
            // 
            // syncPeriod
            // 
            this.syncPeriod.AcceptsReturn = true;
            this.syncPeriod.AcceptsTab = true;
            this.syncPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syncPeriod.Location = new System.Drawing.Point(205, 104);
            this.syncPeriod.MaxLength = 25;
            this.syncPeriod.Name = "syncPeriod";
            this.syncPeriod.Size = new System.Drawing.Size(170, 22);
            this.syncPeriod.TabIndex = 84;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(170, 26);
            this.label4.TabIndex = 83;
            this.label4.Text = "Period sinhronizacije u sekundama\r\nPreporuka 180s\r\n";
            // 
            // printerBox
            // 
            this.printerBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.printerBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.printerBox.DropDownWidth = 362;
            this.printerBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printerBox.FormattingEnabled = true;
            this.printerBox.Location = new System.Drawing.Point(161, 163);
            this.printerBox.Name = "printerBox";
            this.printerBox.Palette = this.myPalette;
            this.printerBox.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.printerBox.Size = new System.Drawing.Size(214, 21);
            this.printerBox.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 13);
            this.label5.TabIndex = 86;
            this.label5.Text = "Štampač fiskalnih računa";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(474, 314);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 87;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // xxx
            // 
            this.xxx.AutoSize = true;
            this.xxx.Location = new System.Drawing.Point(272, 324);
            this.xxx.Name = "xxx";
            this.xxx.Size = new System.Drawing.Size(126, 13);
            this.xxx.TabIndex = 88;
            this.xxx.Text = "Štampač fiskalnih računa";
            // 
            // system_table
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(250, 252, 252);
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.xxx);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.printerBox);
            this.Controls.Add(this.syncPeriod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mbBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pibBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nazivBox);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Green;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.GroupBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)68;
            this.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)61;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "system_table";
            this.Palette = this.myPalette;
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.Text = "Podešavanje prodajnog mesta";
            ((System.ComponentModel.ISupportInitialize)(this.printerBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPalette myPalette;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox pibBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox nazivBox;
        private System.Windows.Forms.TextBox mbBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox syncPeriod;
        private System.Windows.Forms.Label label4;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox printerBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label xxx;
    }
}
