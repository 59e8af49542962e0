/*
 * Prints a receipt from the journal text, copies a stored invoice's line items into a cart table,
 * builds the fiscal request item list from that cart table, and runs two yes/no checks for later
 * documents tied to the selected invoice. printInvoice is a PrintPage handler that splits journal
 * into lines and walks them section by section. It keeps a line cursor (ipos) and a vertical pen
 * position (rectTopPos), and each section starts where the previous one left it. Section ends are
 * found by text markers: the item-list heading, lines starting with dashes, lines starting with
 * equals signs and, in one mode, lines starting with the total label. The database methods all
 * open their own connection from myClass.connStr and key off the form's selectDG and serverName
 * values; napuniStavkeUKorpu fills the serverName table that invoice_item later reads.
 */
using ComponentFactory.Krypton.Toolkit;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using MetroFramework.Controls;
using Newtonsoft.Json;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ixvinix
{
    public partial class avansni_racuni : KryptonForm
    {

        /// <summary>
        /// Draws the whole receipt on one page and never sets HasMorePages. It reads the form's
        /// journal, tipRacuna, tmp_invoiceType, selectDG and verificationUrl values. Almost every
        /// row is a 15-unit-high rectangle at rectTopPos, and rectTopPos grows by 15 for each row,
        /// so the sections must be drawn strictly in journal order. Nearly every Substring and
        /// index used below throws if the journal is shorter or shaped differently than expected,
        /// and only some of those calls sit inside a try.
        /// </summary>
        private void printInvoice(Object sender, PrintPageEventArgs ev)
        {
            // Mono lays printed text out in points whatever the page unit (text in a rectangle is
            // clipped away otherwise), so the page is drawn in points scaled to the hundredths of an
            // inch the layout is written in.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // With the unit set to points, a scale of 0.72 makes 100 layout units equal 72 points,
            // which is one inch. So a coordinate of 275 lands 2.75 inches from the page origin.
            ev.Graphics.ScaleTransform(0.72f, 0.72f);
            // Splitting on CRLF first and falling back to LF handles journals with either line ending.
            string[] racunLinija = System.Text.RegularExpressions.Regex.Split(journal, "\r\n");
            // When the text has no CRLF, Regex.Split returns a single element holding the whole
            // journal. That single element is what sends the code to the LF split. A journal that
            // truly has one line is just split again and stays one line.
            if (racunLinija.Length == 1)
            {
                racunLinija = System.Text.RegularExpressions.Regex.Split(journal, "\n");
            }

            Font fontRacuna = new Font("Courier New", 8);
            SolidBrush fontRacunaColor = new SolidBrush(Color.Black);

            Font fontBold = new Font("Courier New", 10);
            SolidBrush fontBoldColor = new SolidBrush(Color.Black);

            Font fontVerification = new Font("Courier New", 8);

            float rectWidth = 0;

            // rectWidth is the width of every full-row rectangle. Centered text and right-aligned
            // values line up against it: 275 units for a paperSize of 80, and 192 for any other
            // size.
            if (myClass.paperSize == 80)
            {
                rectWidth = 275;
            }
            else
            {
                rectWidth = 192;
            }

            // Rows start at 40 units so the first text line falls below the logo, which is drawn
            // at the top of the page.
            float rectHeight = 15;
            float rectLeftPos = 5;
            float rectTopPos = 40;

            Image logo = Properties.Resources.logos_black1;
            if (myClass.paperSize == 80)
            {
                // The logo sits at different offsets and heights on the two paper widths so it
                // stays roughly centered over the text column.
                ev.Graphics.DrawImage(logo, 42, 5, 200, 35);
            }
            else
            {
                ev.Graphics.DrawImage(logo, 2, 16, 200, 30);
            }


            StringFormat d = new StringFormat();
            d.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            // print the title of the receipt
            racunLinija[0] = racunLinija[0].Replace("=", "");
            // The title line loses its own '=' characters and is then passed to centeredString
            // with '=' as the fill character. The width is half the paper size minus 4, which is
            // 36 for 80 mm paper.
            racunLinija[0] = myVar.centeredString(racunLinija[0], (myClass.paperSize / 2) - 4, '=');
            // This NoWrap format centers text both ways inside its rectangle. Every full-width
            // centered row below reuses it.
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;

            RectangleF rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(racunLinija[0], fontRacuna, fontRacunaColor, rect, format);

            // stringFormatA draws at the left edge and stringFormatB at the right edge. Drawing a
            // label with A and a value with B into the same rectangle puts both on one row, label
            // left and value right.
            StringFormat stringFormatA = new StringFormat();
            stringFormatA.Alignment = StringAlignment.Near;

            StringFormat stringFormatB = new StringFormat();
            stringFormatB.Alignment = StringAlignment.Far;

            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            string find = "Артикли";
            int ipos = 0;
            // The result is used as the index of the item-list heading line. The header loop, the
            // item-list header rows and the item loop all count from it.
            int articlePosition = myVar.seekEleInArr(racunLinija, find);

            // Print all information before the item list
            for (int i = 1; i < articlePosition - 1; i++)
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                // Splitting on two spaces and dropping empty pieces turns runs of two or more
                // spaces into column breaks, while single spaces inside a label are kept. For
                // example, "Label:     value" becomes ["Label:", "value"].
                string[] _columns = System.Text.RegularExpressions.Regex.Split(racunLinija[i], "  ");
                List<string> arr_col = new List<string>();
                foreach (string item in _columns) { if (!String.IsNullOrEmpty(item)) arr_col.Add(item); }
                _columns = arr_col.ToArray();
                // A one-column line makes the index [1] throw, and the catch then cleans only the
                // first column. A blank line leaves no columns at all, so the catch itself throws
                // and the exception leaves the handler.
                try
                {
                    _columns[0] = _columns[0].Replace("\"", "");
                    _columns[1] = _columns[1].Replace("\"", "");
                }
                catch
                {
                    _columns[0] = _columns[0].Replace("\"", "");
                }

                // A line whose first column is this label is not drawn, but it still uses up a row
                // position because rectTopPos was already advanced.
                if (_columns[0] != "ЕСИР време:")
                {

                    // The first six header lines are printed centered, and only their first column
                    // is used. Later lines print label left and value right. A line with no second
                    // column lands in the catch and its only text is printed right-aligned.
                    if (i <= 6)
                    {
                        ev.Graphics.DrawString(_columns[0].Trim(), fontRacuna, fontRacunaColor, rect, format);
                    }
                    else
                    {
                        try
                        {
                            ev.Graphics.DrawString(_columns[0].Trim(), fontRacuna, fontRacunaColor, rect, stringFormatA);
                            ev.Graphics.DrawString(_columns[1].Trim(), fontRacuna, fontRacunaColor, rect, stringFormatB);
                        }
                        catch
                        {
                            ev.Graphics.DrawString(_columns[0].Trim(), fontRacuna, fontRacunaColor, rect, stringFormatB);
                        }
                    }



                }
                // ipos ends at articlePosition - 2 once the loop has run at least once. The fixed
                // ipos++ steps that follow depend on that value to land on the right lines.
                ipos = i;
            }
            // end
            // Print the item list header
            rectTopPos += 15;
            // ipos now points at the line just before the item heading, which is printed bold and
            // centered between dash fills.
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            List<string> text = new List<string>();
            racunLinija[articlePosition] = racunLinija[articlePosition].Replace("-", "");

            // The centering width is half the paper size plus 2 on 80 mm paper, which gives 42. On
            // other paper it is exactly half the paper size. Only on other paper is the existing
            // '-' stripped from that line first.
            int x = 2;
            if (myClass.paperSize != 80)
            {
                x = 0;
                racunLinija[ipos] = racunLinija[ipos].Replace("-", "");
            }
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize/2)+x, '-'), fontBold, fontBoldColor, rect, format);


            // End
            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            // The next two journal lines, the heading itself and the line after it, are printed
            // left-aligned and unchanged.
            ev.Graphics.DrawString(racunLinija[ipos].Trim(), fontRacuna, fontRacunaColor, rect, stringFormatA);

            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(racunLinija[ipos].Trim(), fontRacuna, fontRacunaColor, rect, stringFormatA);
            ipos++;

            // Print the header of the item list
            string[] fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[ipos], "  ");
            List<string> fixSortarr_col = new List<string>();
            foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
            fixSort = fixSortarr_col.ToArray();
            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);

            // A right-aligned column inside a narrower rectangle ends at rectLeftPos plus that
            // width. On 80 mm paper the second and third columns end at 108 and 196, and the
            // fourth ends at the full row edge of 280.
            if (myClass.paperSize == 80)
            {
                rect = new RectangleF(rectLeftPos, rectTopPos, 103, rectHeight);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                rect = new RectangleF(rectLeftPos, rectTopPos, 191, rectHeight);
                ev.Graphics.DrawString(fixSort[2], fontRacuna, fontRacunaColor, rect, stringFormatB);
            }
            else
            {
                // On narrower paper the column right edges are 88 and 150, and the fourth column
                // ends at 197.
                rect = new RectangleF(rectLeftPos, rectTopPos, 83, rectHeight);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                rect = new RectangleF(rectLeftPos, rectTopPos, 145, rectHeight);
                ev.Graphics.DrawString(fixSort[2], fontRacuna, fontRacunaColor, rect, stringFormatB);
            }
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(fixSort[3], fontRacuna, fontRacunaColor, rect, stringFormatB);
            ipos++;
            // End




            // Print the item list
            for (int i = articlePosition + 3; i < racunLinija.Count(); i += 2)
            {

                if (racunLinija[i].Substring(0, 5) != "-----")
                {
                    rectTopPos += 15;
                    rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                    string sifra = racunLinija[i].Trim();
                    // The printed name line is the trimmed journal line followed by "/" and
                    // whatever seekJM returns for that text.
                    sifra = sifra + "/" + myVar.seekJM(sifra);
                    ev.Graphics.DrawString(sifra, fontRacuna, fontRacunaColor, rect, stringFormatA);
                    fixSort = null;
                    // The number line is split on single spaces, so its values cannot contain
                    // spaces. The first two values fill the middle columns and an optional third
                    // goes to the right edge.
                    fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[i + 1], " ");
                    fixSortarr_col = new List<string>();
                    foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
                    fixSort = fixSortarr_col.ToArray();
                    rectTopPos += 15;

                    if (myClass.paperSize == 80)
                    {
                        rect = new RectangleF(rectLeftPos, rectTopPos, 103, rectHeight);
                        ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatB);
                        rect = new RectangleF(rectLeftPos, rectTopPos, 191, rectHeight);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    else
                    {
                        rect = new RectangleF(rectLeftPos, rectTopPos, 83, rectHeight);
                        ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatB);
                        // On narrower paper the second value ends at 130 here, while the same
                        // column in the header ends at 150.
                        rect = new RectangleF(rectLeftPos, rectTopPos, 125, rectHeight);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    // A number line with only two values throws on the third index. The empty
                    // catch leaves that column blank.
                    try
                    {
                        rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                        ev.Graphics.DrawString(fixSort[2], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    catch
                    { }
                    // ipos tracks the number line of the last item printed. After at least one
                    // item, the next line is the dashed line that ended the loop.
                    ipos = i + 1;
                }
                else
                {
                    break;
                }
            }
            // End
            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            // The separator is centered using the full paper size as the width, unlike the half
            // widths used for the '=' lines.
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], myClass.paperSize, '-'), fontRacuna, fontRacunaColor, rect, format);
            ipos++;



            // Write TaxGroup amounts
            for (int i = ipos; i < racunLinija.Count(); i++)
            {
                // When tipRacuna is 1, only lines starting with the total label are printed as
                // label/value pairs. Any other line just moves ipos forward. The '=' line is not a
                // total line, so ipos ends on it before the break.
                if (tipRacuna == 1)
                {
                    if (racunLinija[i].Substring(0, 4) == "Укуп")
                    {
                        rectTopPos += 15;
                        rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                        fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[i], "  ");
                        fixSortarr_col = new List<string>();
                        foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
                        fixSort = fixSortarr_col.ToArray();
                        ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    else
                    {
                        ipos = i;
                    }
                    if (racunLinija[i].Substring(0, 8) == "========")
                    {
                        break;
                    }
                }
                else
                {
                    // In every other mode each line up to the '=' line is printed as label/value.
                    // Each such line must split into at least two columns.
                    if (racunLinija[i].Substring(0, 8) != "========")
                    {
                        rectTopPos += 15;
                        rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                        fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[i], "  ");
                        fixSortarr_col = new List<string>();
                        foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
                        fixSort = fixSortarr_col.ToArray();
                        ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    else
                    {
                        // When tmp_invoiceType is 2, a change row is added before the '=' line,
                        // using the payment amounts stored for selectDG.
                        if (tmp_invoiceType == 2)
                        {
                            rectTopPos += 15;
                            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                            ev.Graphics.DrawString("Повраћај:", fontRacuna, fontRacunaColor, rect, stringFormatA);
                            // Any failure while reading the stored amounts, such as no matching
                            // row or a missing column, is swallowed. The change label then stays
                            // on the page with no amount beside it.
                            double kusur = 0;
                            try
                            {
                                double _Cash = 0;
                                double _Card = 0;
                                double _Check = 0;
                                double _Wire_Transfer = 0;
                                double _Voucher = 0;
                                double _Mobile_Money = 0;
                                double _Other = 0;
                                double ukupno = 0;
                                using (SQLiteConnection sqlite_conn = new SQLiteConnection(myClass.connStr))
                                {
                                    System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("en-US");
                                    customCulture.NumberFormat.NumberDecimalSeparator = ".";
                                    sqlite_conn.Open();
                                    string query = string.Format("select * from racuni_view where id = {0} limit 1", selectDG);


                                    SQLiteCommand cmd = new SQLiteCommand(query, sqlite_conn);
                                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                                    sqlite_datareader.Read();

                                    _Cash = myVar.toDouble(sqlite_datareader["_Cash"].ToString());
                                    _Card = myVar.toDouble(sqlite_datareader["_Card"].ToString());
                                    _Check = myVar.toDouble(sqlite_datareader["_Check"].ToString());
                                    _Wire_Transfer = myVar.toDouble(sqlite_datareader["_Wire_Transfer"].ToString());
                                    _Voucher = myVar.toDouble(sqlite_datareader["_Voucher"].ToString());
                                    _Mobile_Money = myVar.toDouble(sqlite_datareader["_Mobile_Money"].ToString());
                                    _Other = myVar.toDouble(sqlite_datareader["_Other"].ToString());
                                    ukupno = myVar.toDouble(sqlite_datareader["ukupno"].ToString());
                                }

                                // With no payment recorded, the whole total is treated as paid in
                                // cash, so the change printed below comes out as zero rather than
                                // minus the total.
                                if(_Cash + _Other + _Mobile_Money + _Voucher + _Check + _Card + _Wire_Transfer == 0) _Cash = ukupno;

                                // Change equals the paid amounts minus the total. Example: cash
                                // 1000 and total 850.50 print 149.50.
                                kusur = _Cash+_Card+_Check+_Wire_Transfer+_Voucher+_Mobile_Money+_Other - ukupno;

                                // N2 formats with two decimals and group separators in the current
                                // culture. For example, 149.5 prints as 149.50.
                                ev.Graphics.DrawString(kusur.ToString("N2"), fontRacuna, fontRacunaColor, rect, stringFormatB);
                            }
                            catch
                            { }
                        }
                        ipos = i;
                        break;
                    }
                }
            }
            // End



            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            // ipos is on the '=' line here. It and the next two journal lines form a framed block:
            // the middle line is bold and centered between spaces, and the third has its '='
            // characters stripped and is centered again between '=' fills.
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize/2), '='), fontRacuna, fontRacunaColor, rect, format);

            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos].Trim(), (myClass.paperSize/2) - 10, ' '), fontBold, fontRacunaColor, rect, format);

            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            racunLinija[ipos] = racunLinija[ipos].Replace("=", "");
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize / 2), '='), fontRacuna, fontRacunaColor, rect, format);
            ipos++;



            // This reads four-column rows until a line starting with five dashes and leaves ipos
            // on that line. Each row needs four columns after the double-space split. Here the
            // narrow-paper third column ends at 136.
            for (int i = ipos; i < racunLinija.Count(); i++)
            {
                if (racunLinija[i].Substring(0, 5) != "-----")
                {
                    rectTopPos += 15;
                    fixSort = null;
                    fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[i], "  ");
                    fixSortarr_col = new List<string>();
                    foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
                    fixSort = fixSortarr_col.ToArray();
                    rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                    ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);

                    if (myClass.paperSize == 80)
                    {
                        rect = new RectangleF(rectLeftPos, rectTopPos, 103, rectHeight);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                        rect = new RectangleF(rectLeftPos, rectTopPos, 191, rectHeight);
                        ev.Graphics.DrawString(fixSort[2], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }
                    else
                    {
                        rect = new RectangleF(rectLeftPos, rectTopPos, 83, rectHeight);
                        ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
                        rect = new RectangleF(rectLeftPos, rectTopPos, 131, rectHeight);
                        ev.Graphics.DrawString(fixSort[2], fontRacuna, fontRacunaColor, rect, stringFormatB);
                    }


                    rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                    ev.Graphics.DrawString(fixSort[3], fontRacuna, fontRacunaColor, rect, stringFormatB);

                }
                else
                {
                    ipos = i;
                    break;
                }
            }

            // The dashed line is followed by a label/value row, an '=' line and then three
            // two-column rows.
            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], myClass.paperSize, '-'), fontRacuna, fontRacunaColor, rect, format);
            ipos++;
            fixSort = null;
            fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[ipos], "  ");
            fixSortarr_col = new List<string>();
            foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
            fixSort = fixSortarr_col.ToArray();
            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
            ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
            ipos++;
            rectTopPos += 15;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize / 2), '='), fontRacuna, fontRacunaColor, rect, format);

            fixSort = null;
            ipos++;
            fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[ipos], "  ");
            fixSortarr_col = new List<string>();
            foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
            fixSort = fixSortarr_col.ToArray();
            // On 80 mm paper a pair fits on one row, label left and value right. On narrower paper
            // the two parts go on two left-aligned rows, so each of these three steps takes 30
            // units there instead of 15.
            if (myClass.paperSize == 80)
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
            }
            else
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatA);
            }

            fixSort = null;
            ipos++;
            fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[ipos], "  ");
            fixSortarr_col = new List<string>();
            foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
            fixSort = fixSortarr_col.ToArray();
            if (myClass.paperSize == 80)
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
            }
            else
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatA);
            }

            fixSort = null;
            ipos++;
            fixSort = System.Text.RegularExpressions.Regex.Split(racunLinija[ipos], "  ");
            fixSortarr_col = new List<string>();
            foreach (string item in fixSort) { if (!String.IsNullOrEmpty(item)) fixSortarr_col.Add(item); }
            fixSort = fixSortarr_col.ToArray();
            if (myClass.paperSize == 80)
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatB);
            }
            else
            {
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[0], fontRacuna, fontRacunaColor, rect, stringFormatA);
                rectTopPos += 15;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                ev.Graphics.DrawString(fixSort[1], fontRacuna, fontRacunaColor, rect, stringFormatA);
            }

            rectTopPos += 15;
            ipos++;
            rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
            racunLinija[ipos] = racunLinija[ipos].Replace("=", "");
            // This line is stripped of '=' and centered at half the paper size minus 2, for
            // example 38 on 80 mm paper.
            ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize / 2)-2, '='), fontRacuna, fontRacunaColor, rect, format);
            


            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The QR code encodes verificationUrl with error correction level Q. It is rendered at
            // 20 pixels per module and scaled down to 200 by 200 units when drawn.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(verificationUrl, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);

            rectTopPos += 15;

            // The clone is what gets drawn; both the clone and the generated bitmap are disposed
            // at the end.
            Image _qrCode_img = (Bitmap)qrCodeImage.Clone();

            if (myClass.paperSize == 80)
            {
                // On 80 mm paper the code is drawn at the running pen position and the pen moves
                // 225 units past it. The line after it is printed only if the journal still has
                // one, because the try swallows an index past the end.
                ev.Graphics.DrawImage(_qrCode_img, 42, rectTopPos, 200, 200);
                rectTopPos += 210;
                try
                {
                    rectTopPos += 15;
                    rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                    ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos = ipos + 1], (myClass.paperSize / 2) - 6, '='), fontRacuna, fontRacunaColor, rect, format);
                }
                catch{ }
            }
            else
           {
               if (tipRacuna == 1)
               {
                   // On narrower paper the code's vertical position is worked out from the line
                   // cursor rather than rectTopPos. For example, with ipos 40 it is 44 × 16 + 21 =
                   // 725, or 729 when tipRacuna is not 1.
                   ev.Graphics.DrawImage(_qrCode_img, 4, (ipos + 4) * 16 + 21, 200, 200);
               }
               else
               {
                   ev.Graphics.DrawImage(_qrCode_img, 4, (ipos + 4) * 16 + 25, 200, 200);
               }
                // This line must exist, because it sits outside any try. Only the line after it is
                // optional.
                ipos++;
                rectTopPos += 15;
                rectTopPos += 215;
                rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                racunLinija[ipos] = racunLinija[ipos].Replace("=", "");
                ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos], (myClass.paperSize / 2) - 6, '='), fontRacuna, fontRacunaColor, rect, format);
                try
                {
                    rectTopPos += 15;
                    rect = new RectangleF(rectLeftPos, rectTopPos, rectWidth, rectHeight);
                    ev.Graphics.DrawString(myVar.centeredString(racunLinija[ipos = ipos + 1], (myClass.paperSize / 2) - 6, '='), fontRacuna, fontRacunaColor, rect, format);
                }
                catch{ }
            }
            // All fonts, brushes, formats, images and QR objects created by this handler are
            // disposed before it returns, once per printed page.
            fontRacuna.Dispose(); fontRacunaColor.Dispose(); fontBold.Dispose(); fontBoldColor.Dispose(); fontVerification.Dispose(); logo.Dispose(); d.Dispose(); format.Dispose(); stringFormatA.Dispose(); stringFormatB.Dispose(); _qrCode_img.Dispose(); qrCodeImage.Dispose(); qrCode.Dispose(); qrCodeData.Dispose(); qrGenerator.Dispose();
        }



        /// <summary>
        /// Builds the fiscal request item list from the cart table named by serverName. Prices and
        /// totals are rounded to 2 decimals and quantities to 3 before being turned into strings
        /// with a dot.
        /// </summary>
        List<Invoice.Item> invoice_item()
        {
            // The result has one item per row of the table named by serverName, in the order the
            // reader returns them.
            List<Invoice.Item> items = new List<Invoice.Item>();


            using (SQLiteConnection sqlite_conn = new SQLiteConnection(myClass.connStr))
            {
                string queryStr = string.Format("select * from '{0}'",serverName);
                sqlite_conn.Open();
                SQLiteCommand sqlite_cmd = new SQLiteCommand(queryStr, sqlite_conn);
                SQLiteDataReader sqlite_datareader = sqlite_cmd.ExecuteReader();
                while (sqlite_datareader.Read())
                {
                    string oznakeStope = sqlite_datareader["oznaka_stope"].ToString();
                    double quantity = Math.Round(myVar.toDouble(sqlite_datareader["kolicina"].ToString()), 3);
                    string itemName = sqlite_datareader["naziv"].ToString().Replace("\t", "");
                    // Names longer than 35 characters are cut to 35. Shorter names make Substring
                    // throw, and the catch keeps them whole.
                    try { itemName = itemName.Substring(0, 35); } catch { }
                    string sifraArtikla = sqlite_datareader["sifra"].ToString();
                    if (!myVar.IsValidGtin(sifraArtikla)) sifraArtikla = null;
                    // When myClass.production is 1, the row's tax label is converted with
                    // ToSerbianCyrilic and sent. Otherwise every item gets the fixed label "A".
                    // Example: quantity 1.23456 and price 99.999 become "1.235" and "100".
                    // Math.Round without a mode rounds exact midpoints to the even digit.
                    if (myClass.production == 1)
                    {
                        oznakeStope = oznakeStope.ToSerbianCyrilic();
                        items.Add(new Invoice.Item()
                        {
                            name = itemName,
                            quantity = quantity.ToString(CultureInfo.InvariantCulture),
                            labels = new string[] { oznakeStope },
                            unitPrice = Math.Round(myVar.toDouble(sqlite_datareader["cena"].ToString()), 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(sqlite_datareader["ukupno"].ToString()), 2).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                    else
                    {
                        items.Add(new Invoice.Item()
                        {
                            name = itemName,
                            quantity = quantity.ToString(CultureInfo.InvariantCulture),
                            labels = new string[] { "A" },
                            unitPrice = Math.Round(myVar.toDouble(sqlite_datareader["cena"].ToString()), 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(sqlite_datareader["ukupno"].ToString()), 2).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                sqlite_datareader.Close();
                sqlite_conn.Close();
            }

            return items;
        }

        /// <summary>
        /// Copies the stored items of the invoice selected by selectDG into the table named by
        /// serverName. Rows are added to whatever the table already holds; nothing is deleted
        /// first.
        /// </summary>
        void napuniStavkeUKorpu()
        {
            using (SQLiteConnection sqlite_conn = new SQLiteConnection(myClass.connStr))
            {
                string queryStr = string.Format("select * from racuni where id = '{0}'", selectDG);
                sqlite_conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(queryStr, sqlite_conn);
                SQLiteDataReader sqlite_datareader = null;
                sqlite_datareader = cmd.ExecuteReader();
                // The Read result is not checked. If selectDG matches no row, reading the id
                // column throws, and nothing is inserted.
                sqlite_datareader.Read();
                string broj = sqlite_datareader["id"].ToString();
                sqlite_datareader.Close();
                // The items are looked up by the id read back from racuni, as a bound parameter.
                queryStr = "select * from st_racuni where id_racuna = :broj";
                cmd = new SQLiteCommand(queryStr, sqlite_conn);
                cmd.Parameters.AddWithValue("broj", broj);
                sqlite_datareader = cmd.ExecuteReader();
                queryStr = "";
                System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("en-US");
                customCulture.NumberFormat.NumberDecimalSeparator = ".";
                // Every item is read into memory and the reader is closed before any insert runs
                // on the same connection.
                List<string[]> stavke = new List<string[]>();
                while (sqlite_datareader.Read())
                {
                    // The order of the values must match the p0 to p12 order in the insert column
                    // list. oznaka_stope fills both porez and oznaka_stope. Numbers are written
                    // with a dot, so the cart stores them as numbers whatever the culture.
                    stavke.Add(new string[] {
                        sqlite_datareader["sifra"].ToString(),
                        sqlite_datareader["bar_code"].ToString(),
                        sqlite_datareader["naziv"].ToString(),
                        Convert.ToString(sqlite_datareader["kolicina"], customCulture),
                        sqlite_datareader["oznaka_stope"].ToString(),
                        Convert.ToString(sqlite_datareader["prodajna_cena"], customCulture),
                        Convert.ToString(sqlite_datareader["ukupno"], customCulture),
                        sqlite_datareader["vrednost_stope"].ToString(),
                        sqlite_datareader["id_art"].ToString(),
                        sqlite_datareader["id_poreske_stope"].ToString(),
                        sqlite_datareader["oznaka_stope"].ToString(),
                        sqlite_datareader["jm"].ToString(),
                        sqlite_datareader["roba"].ToString() });
                }
                sqlite_datareader.Close();
                // The culture argument only affects formatting of the table name. All values go in
                // as parameters p0 to p12.
                queryStr = string.Format(customCulture, "insert into '{0}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) values (:p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, :p12)", serverName);
                foreach (string[] stavka in stavke)
                {
                    cmd = new SQLiteCommand(queryStr, sqlite_conn);
                    // Parameter names are built from the array position, so a 13-element row fills
                    // p0 to p12 in order.
                    for (int p = 0; p < stavka.Length; p++)
                    {
                        cmd.Parameters.AddWithValue("p" + p, stavka[p]);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Returns true when no invoice of type 4 or 0 names the selected invoice's InvoiceNumber
        /// as its referentDocumentNumber. It returns false as soon as at least one such row exists.
        /// </summary>
        private bool proveri_mladji()
        {
            bool slobodan = false;
            using (SQLiteConnection sqlite_conn = new SQLiteConnection(myClass.connStr))
            {
                string queryStr = string.Format("select * from racuni where id = {0}", selectDG);
                sqlite_conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(queryStr, sqlite_conn);
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                // The Read result is not checked, so a selectDG that matches no row makes the
                // column reads throw.
                sqlite_datareader.Read();
                string avans_id = sqlite_datareader["avans_id"].ToString();
                string invNum = sqlite_datareader["InvoiceNumber"].ToString();
                sqlite_datareader.Close();
                queryStr = "select * from racuni where referentDocumentNumber = :invNum and (invoiceType  = 4 or invoiceType = 0)";
                cmd = new SQLiteCommand(queryStr, sqlite_conn);
                cmd.Parameters.AddWithValue("invNum", invNum);
                sqlite_datareader = cmd.ExecuteReader();
                if (!sqlite_datareader.HasRows)
                    slobodan = true;
                sqlite_datareader.Close();
            }
            return slobodan;
        }

        /// <summary>
        /// Returns true when no row exists with invoiceType 4, transactionType 1, ponistenje 0 and
        /// the same avans_id as the selected invoice. Any matching row makes it return false.
        /// </summary>
        private bool proveri_refundacije()
        {
            bool slobodan = false;
            using (SQLiteConnection sqlite_conn = new SQLiteConnection(myClass.connStr))
            {
                string queryStr = string.Format("select * from racuni where id = {0}", selectDG);
                sqlite_conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(queryStr, sqlite_conn);
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                sqlite_datareader.Read();
                string avans_id = sqlite_datareader["avans_id"].ToString();
                // avans_id is compared as a parameter, so the value read from the selected row is
                // used exactly as stored.
                queryStr = "select * from racuni where invoiceType = 4 and avans_id = :avans_id and transactionType = 1 and ponistenje = 0";
                sqlite_datareader.Close();
                cmd = new SQLiteCommand(queryStr, sqlite_conn);
                cmd.Parameters.AddWithValue("avans_id", avans_id);
                sqlite_datareader = cmd.ExecuteReader();
                if (!sqlite_datareader.HasRows)
                {
                    slobodan = true;
                }
            }
            return slobodan;
        }



    }
}
