/*
 * Prints a periodic sales report for a date range picked in two date pickers. The print button
 * turns both picker texts into yyyyMMdd strings, stores them in fields, and starts a PrintDocument
 * whose PrintPage handler reads those fields. The handler draws rows from top to bottom on a
 * running y position. It queries the SQLite views for payment sums and tax sums of regular sales
 * (transactionType 0) and of reversals (transactionType 1), prints each set, then prints regular
 * minus reversed and a goods/services split. Every date-bounded query gets its bounds from
 * addDateParameters, and seek_element joins tax rows to the rate list by name.
 */
using Cyrillic.Convert;
using Devart.Data.SQLite;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using XanderUI;


namespace ixvinix
{
    /// <summary>
    /// Form with the two date pickers and the print button; its colours come from the custom
    /// Krypton palette set in InitializeComponent.
    /// </summary>
    public class periodicni : ComponentFactory.Krypton.Toolkit.KryptonForm
    {

        ComponentFactory.Krypton.Toolkit.KryptonPalette myPalette;
        DateTimePicker odDat;
        DateTimePicker doDat;
        Label label3;
        Label label4;
        /// <summary>
        /// The print button; its Click runs copyInvoice_Click.
        /// </summary>
        XUIButton copyInvoice;
        myClass myVar = new myClass();

        /// <summary>
        /// Start date as yyyyMMdd. copyInvoice_Click writes it before printing, and
        /// addDateParameters and the report header read it; it stays empty until the button is
        /// pressed.
        /// </summary>
        string _odDatuma = "";
        /// <summary>
        /// End date in the same yyyyMMdd form; the queries compare _datum against it with &lt;=, so
        /// the end day is included.
        /// </summary>
        string _doDatuma = "";

        private System.ComponentModel.IContainer components = null;

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public periodicni()
        {
            // InitializeComponent gives both pickers the Short format, so the custom format must
            // be set after it; the substring offsets in copyInvoice_Click depend on dd.MM.yyyy.
            InitializeComponent();
            this.odDat.Format = DateTimePickerFormat.Custom;
            this.odDat.CustomFormat = "dd.MM.yyyy";
            this.doDat.Format = DateTimePickerFormat.Custom;
            this.doDat.CustomFormat = "dd.MM.yyyy";
        }

        /// <summary>
        /// Converts the chosen range to yyyyMMdd and prints the report to the printer named in
        /// myClass.PrinterName.
        /// </summary>
        private void copyInvoice_Click(object sender, EventArgs e)
        {
            // Text in dd.MM.yyyy is cut at offset 6 for the four year digits, at 3 for the month
            // and at 0 for the day, giving yyyyMMdd; read as an integer this grows with the date,
            // so the SQL range test can compare numbers.
            _odDatuma = odDat.Text.Substring(6, 4) + odDat.Text.Substring(3, 2) + odDat.Text.Substring(0, 2);
            _doDatuma = doDat.Text.Substring(6, 4) + doDat.Text.Substring(3, 2) + doDat.Text.Substring(0, 2);

            // The fields above must be set before Print, because printPeriodicniIzvestaj reads
            // them while the page is rendered inside this call.
            PrintDocument p = new PrintDocument();
            p.PrinterSettings.PrinterName = myClass.PrinterName;
            p.PrintPage += printPeriodicniIzvestaj;
            // Print raises PrintPage; the handler never sets HasMorePages, so the whole report
            // goes onto one page.
            p.Print();
            p.Dispose();
        }

        /// <summary>
        /// Binds the two bounds used by every date-filtered query here; the names match the
        /// :odDatuma and :doDatuma placeholders. Convert.ToInt64 throws on an empty string, so
        /// copyInvoice_Click must fill the fields first.
        /// </summary>
        private void addDateParameters(SQLiteCommand command)
        {
            command.Parameters.AddWithValue("odDatuma", Convert.ToInt64(_odDatuma));
            command.Parameters.AddWithValue("doDatuma", Convert.ToInt64(_doDatuma));
        }

        /// <summary>
        /// Renders the report in a fixed order: header, regular sales by payment type and by tax
        /// rate, the same two blocks for reversals, the net of both, and the goods/services totals.
        /// Each row moves yPosHeight down by lineHeight before it builds its rectangle.
        /// </summary>
        private void printPeriodicniIzvestaj(object sender, PrintPageEventArgs ev)
        {
            float sirina = 0;
            // Mono draws text in points whatever the page unit, and then clips it away; in points
            // scaled by 0.72 one unit is 1/100 inch, as the layout below expects.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            ev.Graphics.ScaleTransform(0.72f, 0.72f);
            // Font, brush and the three StringFormats are created here and disposed at the end of
            // this handler.
            Font myFont = new Font("Courier New", 8);
            SolidBrush myBrush = new SolidBrush(Color.Black);

            // sirina is the width of each text rectangle. It is
            // 275 for 80 mm paper and 192 for any other paperSize.
            if (myClass.paperSize == 80)
            {
                sirina = 275;
            }
            else
            {
                sirina = 192;
            }

            // Left edge of every text rectangle, in the scaled units set above.
            float leviOdmak = 5;


            // lineHeight is also the step added to yPosHeight before each row, so rows
            // neither overlap nor leave gaps.
            float lineHeight = 15;
            // The first row starts at 40, just under the 80 mm logo, which is drawn at y 5 with
            // height 35 (5 + 35 = 40).
            float yPosHeight = 40;


            Image logo = ixvinix.Properties.Resources.logos_black1;

            // On 80 mm paper the 200-wide logo starts at x 42, which centres it in the 275-wide
            // column: (275 - 200) / 2 is 37.5, plus the left margin of 5.
            if (myClass.paperSize == 80)
            {
                ev.Graphics.DrawImage(logo, 42, 5, 200, 35);
            }
            else
            {
                ev.Graphics.DrawImage(logo, 2, 16, 200, 30);
            }


            // s1 centres text both ways inside each rectangle and is used for headings and
            // separators.
            StringFormat s1 = new StringFormat();
            s1.LineAlignment = StringAlignment.Center;
            s1.Alignment = StringAlignment.Center;

            RectangleF AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);

            // On 80 mm paper the width passed to centeredString is paperSize / 2 + 10, which is
            // 50. Otherwise it is paperSize / 2 with integer division, so a paperSize of 58 gives
            // 29.
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);
            // Moves to the next row; every later block repeats this add-then-rectangle pattern.
            yPosHeight = yPosHeight + lineHeight;

            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString(myClass.firma, myFont, myBrush, AdresaFirme, s1);


            // leftAlignment and rightAlignment share one rectangle per row: the label is drawn
            // flush left and the amount flush right within the same width sirina.
            StringFormat leftAlignment = new StringFormat();
            leftAlignment.Alignment = StringAlignment.Near;

            StringFormat rightAlignment = new StringFormat();
            rightAlignment.Alignment = StringAlignment.Far;



            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString(myClass.fAdresa.Trim(), myFont, myBrush, AdresaFirme, s1);


            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString(myClass.fMesto.Trim(), myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);

            // Turns the stored yyyyMMdd back into dd.MM.yyyy for the header: offset 6 holds the
            // day, 4 the month and 0 the year.
            string odDatuma = _odDatuma.Substring(6, 2) + "." + _odDatuma.Substring(4, 2) + "." + _odDatuma.Substring(0, 4);
            string doDatuma = _doDatuma.Substring(6, 2) + "." + _doDatuma.Substring(4, 2) + "." + _doDatuma.Substring(0, 4);
            string zaPeriod = String.Format("za period od {0} do {1}", odDatuma, doDatuma);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("PERIODIČNI IZVEŠTAJ", myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString(zaPeriod, myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            // The print time comes from the local clock at render time, not from the chosen range.
            ev.Graphics.DrawString("Štampano: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), myFont, myBrush, AdresaFirme, leftAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Specifikacija prodaje", myFont, myBrush, AdresaFirme, s1);


            // These stay 0 when the period has no such payments: a sum then comes back as null,
            // which myVar.toDouble reads as 0.
            double gotovina = 0, kartica = 0, cek = 0, prenos = 0, vaucer = 0, ostalo = 0, mob_transfer = 0;

            // One aggregate query without GROUP BY returns a single row, so one Read is enough.
            // The sums cover regular sales (invoiceType 0, transactionType 0) whose _datum falls
            // in the inclusive range.
            using (SQLiteConnection sqlCon = new SQLiteConnection(myClass.connStr))
            {
                string sql = "select sum(_Cash) as _Cash, sum(_Card) as _Card, sum(_Check) as _Check,  sum(_Wire_Transfer) as _Wire_Transfer,  sum(_Mobile_Money) as _Mobile_Money, sum(_Voucher) as _Voucher, sum(_Other) as _Other, _datum from racuni_view   where invoiceType = 0  and transactionType = 0  and _datum >= :odDatuma and _datum <= :doDatuma";
                sqlCon.Open();

                SQLiteCommand command = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command);
                SQLiteDataReader dr = command.ExecuteReader();
                dr.Read();
                // Each field is converted on its own, so a null sum (read as 0) leaves the fields
                // after it their values.
                try
                {
                    ostalo = myVar.toDouble(dr["_Other"].ToString());
                    gotovina = myVar.toDouble(dr["_Cash"].ToString());
                    kartica = myVar.toDouble(dr["_Card"].ToString());
                    cek = myVar.toDouble(dr["_Check"].ToString());
                    prenos = myVar.toDouble(dr["_Wire_Transfer"].ToString());
                    vaucer = myVar.toDouble(dr["_Voucher"].ToString());
                    mob_transfer = myVar.toDouble(dr["_Mobile_Money"].ToString());
                }
                catch
                {

                }
                // The reader is closed here, and the using block closes the connection.
                dr.Close();
            }


            // Each payment row prints its label on the left and its sum on the right with N2,
            // which gives two decimals and the current culture's group separators. The reversal
            // and net blocks repeat the same order.
            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ostali načini plaćanja: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(ostalo.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Gotovinsko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(gotovina.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Kartica: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(kartica.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ček: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(cek.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Virmansko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(prenos.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Vaučera: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(vaucer.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Mob. transfer: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(mob_transfer.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Specifikacija  izlaznog  PDV-a", myFont, myBrush, AdresaFirme, s1);

            // Holds up to 30 tax rows of regular sales, each stored as label, summed amount and
            // rate, all as strings. It is filled here and read again in the net tax block below.
            string[,] t_vta = new string[30, 3];

            // The grouped tax query and the rate list run on this one connection; dr0 is closed
            // before the rate list is read.
            using (SQLiteConnection sqlCon = new SQLiteConnection(myClass.connStr))
            {
                sqlCon.Open();
                // Grouping by rate gives each row one rate's total amount.
                string sql = "select label, sum(amount) as amount, rate, _datum  from tax_view  where  invoiceType = 0 and transactionType = 0 and _datum >= :odDatuma and _datum <= :doDatuma GROUP BY rate";
                SQLiteCommand command0 = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command0);
                SQLiteDataReader dr0 = command0.ExecuteReader();
                int i = 0;
                // i advances only when all three stores succeed. A 31st row makes the indexer
                // throw, the catch swallows the exception, and that row is left out along with any
                // row after it.
                while (dr0.Read())
                {
                    try
                    {
                        t_vta[i, 0] = dr0["label"].ToString();
                        t_vta[i, 1] = dr0["amount"].ToString();
                        t_vta[i, 2] = dr0["rate"].ToString();
                        i++;
                    }
                    catch
                    {

                    }
                }
                dr0.Close();

                // The rate list sets which lines are printed: one line per row of vta, ordered by
                // ime_stope, whether or not the period has tax at that rate.
                sql = "select * from vta order by ime_stope";
                SQLiteCommand command = new SQLiteCommand(sql, sqlCon);
                SQLiteDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    try
                    {
                        yPosHeight = yPosHeight + lineHeight;
                        AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                        // The label shows the rate name and its percentage from vta; a name A with
                        // 20 prints "Stopa: A - 20%".
                        ev.Graphics.DrawString("Stopa: " + dr["ime_stope"].ToString() + " - " + dr["procenat_stope"].ToString() + "%", myFont, myBrush, AdresaFirme, leftAlignment);
                        double d = 0;
                 
                        try
                        {                        
                            // seek_element finds the tax row whose label equals ime_stope, and
                            // column 1 holds its amount. When nothing matches, the lookup throws
                            // and d stays 0, so a rate with no sales prints 0.00.
                            d = myVar.toDouble(t_vta[seek_element(t_vta, dr["ime_stope"].ToString()),1]);
                        }
                        catch
                        {

                        }
                        // The amount is drawn right-aligned on the same row as the rate label.
                        ev.Graphics.DrawString(d.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);
                    }
                    catch
                    {

                    }
                }
                dr.Close();
            }

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);


            // Reversal totals are kept apart from the regular ones so that the net block can
            // subtract them.
            double gotovinaS = 0, karticaS = 0, cekS = 0, prenosS = 0, vaucerS = 0, ostaloS = 0, mob_transferS = 0;


            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Specifikacija STORNIRANE prodaje", myFont, myBrush, AdresaFirme, s1);

            using (SQLiteConnection sqlCon = new SQLiteConnection(myClass.connStr))
            {
                // Same aggregate as for regular sales but with transactionType = 1, so these sums
                // cover reversals only.
                string sql = "select sum(_Cash) as _Cash, sum(_Card) as _Card, sum(_Check) as _Check,  sum(_Wire_Transfer) as _Wire_Transfer,  sum(_Mobile_Money) as _Mobile_Money, sum(_Voucher) as _Voucher, sum(_Other) as _Other, _datum from racuni_view   where invoiceType = 0 and transactionType = 1 and _datum >= :odDatuma and _datum <= :doDatuma";
                sqlCon.Open();

                SQLiteCommand command = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command);
                SQLiteDataReader dr = command.ExecuteReader();
                dr.Read();
                try
                {
                    ostaloS = myVar.toDouble(dr["_Other"].ToString());
                    gotovinaS = myVar.toDouble(dr["_Cash"].ToString());
                    karticaS = myVar.toDouble(dr["_Card"].ToString());
                    cekS = myVar.toDouble(dr["_Check"].ToString());
                    prenosS = myVar.toDouble(dr["_Wire_Transfer"].ToString());
                    vaucerS = myVar.toDouble(dr["_Voucher"].ToString());
                    mob_transferS = myVar.toDouble(dr["_Mobile_Money"].ToString());
                }
                catch
                {

                }
                dr.Close();
            }


            // Printed in the same order and format as the regular sales block.
            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ostali načini plaćanja: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(ostaloS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Gotovinsko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(gotovinaS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Kartica: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(karticaS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ček: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(cekS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Virmansko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(prenosS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Vaučera: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(vaucerS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Mob. transfer: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString(mob_transferS.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Specifikacija STORNIRANOG  izlaznog  PDV-a", myFont, myBrush, AdresaFirme, s1);

            // Reversal counterpart of t_vta. It is filled by the same steps with transactionType =
            // 1 and read again in the net tax block.
            string[,] t_vtaS = new string[30, 3];
            using (SQLiteConnection sqlCon = new SQLiteConnection(myClass.connStr))
            {
                sqlCon.Open();
                string sql = "select label, sum(amount) as amount, rate, _datum  from tax_view  where  invoiceType = 0  and transactionType = 1 and _datum >= :odDatuma and _datum <= :doDatuma GROUP BY rate";
                SQLiteCommand command0 = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command0);
                SQLiteDataReader dr0 = command0.ExecuteReader();
                int i = 0;
                while (dr0.Read())
                {
                    try
                    {
                        t_vtaS[i, 0] = dr0["label"].ToString();
                        t_vtaS[i, 1] = dr0["amount"].ToString();
                        t_vtaS[i, 2] = dr0["rate"].ToString();
                        i++;
                    }
                    catch
                    {

                    }
                }
                dr0.Close();

                sql = "select * from vta order by ime_stope";
                SQLiteCommand command = new SQLiteCommand(sql, sqlCon);
                SQLiteDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    try
                    {
                        yPosHeight = yPosHeight + lineHeight;
                        AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                        ev.Graphics.DrawString("Stopa: " + dr["ime_stope"].ToString() + " - " + dr["procenat_stope"].ToString() + "%", myFont, myBrush, AdresaFirme, leftAlignment);
                        double d = 0;
                        try
                        {
                            // As in the regular block, a name with no match leaves d at 0.
                            d = myVar.toDouble(t_vtaS[seek_element(t_vtaS, dr["ime_stope"].ToString()), 1]);
                        }
                        catch
                        {

                        }
                        ev.Graphics.DrawString(d.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);
                    }
                    catch
                    {

                    }
                }
                dr.Close();
            }
            // Two steps in a row leave one blank line before the separator.
            yPosHeight = yPosHeight + lineHeight;

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("ZBIRNA SPECIFIKACIJA PRODAJE", myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ostali načini plaćanja: ", myFont, myBrush, AdresaFirme, leftAlignment);
            // The net is regular minus reversed. For example, 1500 in cash sales with 200 reversed
            // prints as 1,300.00, with separators set by culture. A period with more reversed than
            // sold gives a negative value.
            ev.Graphics.DrawString((ostalo - ostaloS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);



            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Gotovinsko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((gotovina - gotovinaS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);


            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Kartica: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((kartica - karticaS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Ček: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((cek - cekS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Virmansko plaćanje: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((prenos - prenosS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Vaučera: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((vaucer - vaucerS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("Mob. transfer: ", myFont, myBrush, AdresaFirme, leftAlignment);
            ev.Graphics.DrawString((mob_transfer - mob_transferS).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            ev.Graphics.DrawString("ZBIRNA SPECIFIKACIJA IZLAZNOG PDV-a", myFont, myBrush, AdresaFirme, s1);

            // Net goods and services totals, built up row by row from st_racuni_view below.
            double _sRoba = 0;
            double _sUsluga = 0;


            using (SQLiteConnection sqlCon = new SQLiteConnection(myClass.connStr))
            {
                sqlCon.Open();

                // Reuses the rate list to print one net line per rate from the two tax arrays
                // filled earlier, so those blocks must run before this one.
                string sql = "select * from vta order by ime_stope";

                SQLiteCommand command = new SQLiteCommand(sql, sqlCon);
                SQLiteDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    try
                    {
                        yPosHeight = yPosHeight + lineHeight;
                        AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                        ev.Graphics.DrawString("Stopa: " + dr["ime_stope"].ToString() + " - " + dr["procenat_stope"].ToString() + "%", myFont, myBrush, AdresaFirme, leftAlignment);
                        
                        // pp is the regular amount and rp the reversed one. Each lookup has its
                        // own catch, so a rate found in only one array still gets 0 for the other.
                        double rp = 0, pp = 0;

                        try
                        {
                            pp = myVar.toDouble(t_vta[seek_element(t_vta, dr["ime_stope"].ToString()), 1]);
                        }
                        catch
                        {

                        }
                        try
                        {
                            rp = myVar.toDouble(t_vtaS[seek_element(t_vtaS, dr["ime_stope"].ToString()), 1]);
                        }
                        catch
                        {

                        }

                        // Net for the rate; pp 300 and rp 50 print as 250.00.
                        ev.Graphics.DrawString((pp - rp).ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);
                    }
                    catch
                    {

                    }
                }
                dr.Close();

                yPosHeight = yPosHeight + lineHeight;
                AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                if (myClass.paperSize == 80)
                    ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
                else
                    ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);

                yPosHeight = yPosHeight + lineHeight;
                AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                ev.Graphics.DrawString("SPECIFIKACIJA ROBE I USLUGE", myFont, myBrush, AdresaFirme, s1);




                // Item rows of regular sales. A row's ukupno goes to goods when myVar.isGoods
                // returns 1 for its sifra, and to services for any other result.
                sql = "select *  from st_racuni_view where invoiceType = 0  and transactionType = 0 and _datum >= :odDatuma and _datum <= :doDatuma ";
     
                command = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    if (myVar.isGoods(dr["sifra"].ToString()) == 1)
                    {
                        _sRoba += myVar.toDouble(dr["ukupno"].ToString());
                    }
                    else
                    {
                        _sUsluga += myVar.toDouble(dr["ukupno"].ToString());
                    }
                }
                dr.Close();


                // Reversed item rows are split the same way and subtracted, so both totals end as
                // regular minus reversed.
                sql = "select *  from st_racuni_view where invoiceType = 0  and transactionType = 1 and _datum >= :odDatuma and _datum <= :doDatuma";

                command = new SQLiteCommand(sql, sqlCon);
                addDateParameters(command);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    if (myVar.isGoods(dr["sifra"].ToString()) == 1)
                    {
                        _sRoba -= myVar.toDouble(dr["ukupno"].ToString());
                    }
                    else
                    {
                        _sUsluga -= myVar.toDouble(dr["ukupno"].ToString());
                    }
                }
                dr.Close();

                yPosHeight = yPosHeight + lineHeight;
                AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                ev.Graphics.DrawString("Ukupan promet roba: ", myFont, myBrush, AdresaFirme, leftAlignment);
                ev.Graphics.DrawString(_sRoba.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);

                yPosHeight = yPosHeight + lineHeight;
                AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
                ev.Graphics.DrawString("Ukupan promet usluga: ", myFont, myBrush, AdresaFirme, leftAlignment);
                ev.Graphics.DrawString(_sUsluga.ToString("N2"), myFont, myBrush, AdresaFirme, rightAlignment);
            }

            yPosHeight = yPosHeight + lineHeight;
            AdresaFirme = new RectangleF(leviOdmak, yPosHeight, sirina, lineHeight);
            if (myClass.paperSize == 80)
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2 + 10, '='), myFont, myBrush, AdresaFirme, s1);
            else
                ev.Graphics.DrawString(myVar.centeredString("=", myClass.paperSize / 2, '='), myFont, myBrush, AdresaFirme, s1);
            // Releases the drawing objects used in this handler once the page is drawn.
            myFont.Dispose(); myBrush.Dispose(); logo.Dispose(); s1.Dispose(); leftAlignment.Dispose(); rightAlignment.Dispose();
        }

        /// <summary>
        /// Returns the first row index whose column 0 equals naziv_stope, using ordinal string
        /// equality. t_vta.Length counts all elements (30 × 3 = 90 for the arrays here). With no
        /// match, the scan reaches index 30 and the indexer throws IndexOutOfRangeException, which
        /// every caller catches before falling back to 0.
        /// </summary>
        private int seek_element(string[,] t_vta, string naziv_stope)
        {
            int _back = 0;
            for (int i = 0; i <= t_vta.Length; i++)
            {
                if (t_vta[i, 0] == naziv_stope)
                {
                    _back = i; break;
                }
            }
            return _back;

        }

        /// <summary>
        /// Disposes the designer container, which owns myPalette, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form: two date pickers with their labels, the print button wired to
        /// copyInvoice_Click, and a custom Krypton palette. The pickers get the Short format here,
        /// and the constructor replaces it afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(periodicni));
            this.myPalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.odDat = new System.Windows.Forms.DateTimePicker();
            this.doDat = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.copyInvoice = new XanderUI.XUIButton();
            this.SuspendLayout();
            // 
            // myPalette
            // 
            this.myPalette.FormStyles.FormMain.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.myPalette.FormStyles.FormMain.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.myPalette.FormStyles.FormMain.StateCommon.Border.Color1 = System.Drawing.Color.Black;
            this.myPalette.FormStyles.FormMain.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top)));
            this.myPalette.FormStyles.FormMain.StateCommon.Border.GraphicsHint = ComponentFactory.Krypton.Toolkit.PaletteGraphicsHint.None;
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(252)))));
            this.myPalette.HeaderStyles.HeaderForm.StateCommon.ButtonEdgeInset = 12;
            // 
            // odDat
            // 
            this.odDat.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.odDat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.odDat.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.odDat.Location = new System.Drawing.Point(125, 31);
            this.odDat.Name = "odDat";
            this.odDat.Size = new System.Drawing.Size(160, 24);
            this.odDat.TabIndex = 0;
            // 
            // doDat
            // 
            this.doDat.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doDat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doDat.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.doDat.Location = new System.Drawing.Point(125, 79);
            this.doDat.Name = "doDat";
            this.doDat.Size = new System.Drawing.Size(160, 24);
            this.doDat.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(30, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 86;
            this.label3.Text = "Do datuma";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(30, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.TabIndex = 87;
            this.label4.Text = "Od datuma";
            // 
            // copyInvoice
            // 
            this.copyInvoice.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.copyInvoice.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.copyInvoice.ButtonImage = global::ixvinix.Properties.Resources.new_Print___01;
            this.copyInvoice.ButtonStyle = XanderUI.XUIButton.Style.ButtonText;
            this.copyInvoice.ButtonText = "Štampa";
            this.copyInvoice.ClickBackColor = System.Drawing.Color.White;
            this.copyInvoice.ClickTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(187)))), ((int)(((byte)(63)))));
            this.copyInvoice.CornerRadius = 5;
            this.copyInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyInvoice.Horizontal_Alignment = System.Drawing.StringAlignment.Center;
            this.copyInvoice.HoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.copyInvoice.HoverTextColor = System.Drawing.Color.Green;
            this.copyInvoice.ImagePosition = XanderUI.XUIButton.imgPosition.Left;
            this.copyInvoice.Location = new System.Drawing.Point(185, 134);
            this.copyInvoice.Name = "copyInvoice";
            this.copyInvoice.Size = new System.Drawing.Size(100, 28);
            this.copyInvoice.TabIndex = 90;
            this.copyInvoice.TextColor = System.Drawing.Color.Green;
            this.copyInvoice.Vertical_Alignment = System.Drawing.StringAlignment.Center;
            this.copyInvoice.Click += new System.EventHandler(this.copyInvoice_Click);
            // 
            // periodicni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(371, 174);
            this.Controls.Add(this.copyInvoice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.doDat);
            this.Controls.Add(this.odDat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.GroupBoxClient;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "periodicni";
            this.Palette = this.myPalette;
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.Text = "Periodišni izveštaj";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
