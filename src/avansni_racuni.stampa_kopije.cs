/*
 * Prints one page of an invoice copy from the form's journal text. The journal is split into lines
 * and read in order with a running index (pointer, then lastint) through its sections: header,
 * item list, totals, a large centred line, a four-column table, summary rows, and a QR code made
 * from verificationUrl. yPrintRectangle moves down one 15-unit row for each drawn line. Most rows
 * are split on double spaces and drawn left, right or at fixed column edges, chosen by whether
 * myClass.paperSize is 80. Section ends are found by the "Артикли" line and by lines starting with
 * "-----" or "========", so the method depends on the journal keeping that order. Besides the
 * journal it reads tipRacuna, tmp_invoiceType, selectDG and verificationUrl from the form, and in
 * one case it reads payment amounts from racuni_view.
 */
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using ixvinix.Properties;
using MetroFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace ixvinix
{
    public partial class avansni_racuni : KryptonForm
    {
        private void printInvoiceCopy(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Mono lays printed text out in points whatever the page unit (text in a rectangle is
            // clipped away otherwise), so the page is drawn in points scaled to the hundredths of an
            // inch the layout is written in.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // The factor is 0.72 because an inch is both 72 points and 100 hundredths. A
            // coordinate of 275 therefore lands at 275 × 0.72 = 198 points, which is 2.75 inches.
            ev.Graphics.ScaleTransform(0.72f, 0.72f);
            // Journals saved with CRLF line endings split here. If only one element comes back,
            // the text used bare LF, so it is split again on "\n".
            string[] matches = System.Text.RegularExpressions.Regex.Split(journal, "\r\n");
            if (matches.Length == 1)
            {
                matches = System.Text.RegularExpressions.Regex.Split(journal, "\n");
            }
            Font printFont1 = new Font("Courier New", 8);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            // Only the 80 mm branch at the end uses this flag, to add a customer signature line on
            // refund copies.
            bool kopijaRefundacije = matches.Any(s => s is string && s.Contains("КОПИЈА - РЕФУНДАЦИЈА"));
            Font printFontKupac = new Font("Courier New", 10);
            SolidBrush drawBrushKupac = new SolidBrush(Color.Black);
            Font printFontQR = new Font("Courier New", 8);
            float widthPrintRectangle = 0;
            // Rows span 275 hundredths of an inch (about 70 mm) on 80 mm paper and 192 (about 49
            // mm) on any other size.
            if (myClass.paperSize == 80)
            {
                widthPrintRectangle = 275;
            }
            else
            {
                widthPrintRectangle = 192;
            }
            // Every row is 15 units high. Drawing starts at y = 40, under the logo.
            float heightPrintRectangle = 15;
            float xPrintRectangle = 5;
            float yPrintRectangle = 40;
            Image img = ixvinix.Properties.Resources.logos_black1;
            // The logo is drawn at fixed coordinates, not from yPrintRectangle, so it has to stay
            // above y = 40.
            if (myClass.paperSize == 80)
            {
                ev.Graphics.DrawImage(img, 42, 5, 200, 35);
            }
            else
            {
                ev.Graphics.DrawImage(img, 2, 16, 200, 30);
            }


            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;



            // The title line has its own '=' characters removed and is rebuilt by centeredString
            // with width paperSize / 2 - 4, which is 36 on 80 mm paper.
            matches[0] = matches[0].Replace("=", "");
            matches[0] = myVar.centeredString(matches[0], myClass.paperSize / 2 - 4, '=');



            StringFormat myStringAlignCenter = new StringFormat(StringFormatFlags.NoWrap);
            myStringAlignCenter.LineAlignment = StringAlignment.Center;
            myStringAlignCenter.Alignment = StringAlignment.Center;
            RectangleF printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            ev.Graphics.DrawString(matches[0], printFont1, drawBrush, printRectangle, myStringAlignCenter);

            StringFormat myStringAlignNear = new StringFormat() { Alignment = StringAlignment.Near };
            StringFormat myStringAlignFar = new StringFormat() { Alignment = StringAlignment.Far };

            // After this step and the first step of the loop, the first header row is drawn at y =
            // 70. The row at y = 55 stays blank under the title.
            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            string nametmp = "Артикли";
            int lastint = 0;
            // pointer is the index of the "Артикли" line, and every later section is reached by
            // counting lines from it.
            int pointer = myVar.seekEleInArr(matches, nametmp);
            for (int i = 1; i < pointer - 1; i++)
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                // Regex.Split on two spaces leaves empty pieces where a run of spaces is longer.
                // Removing them turns "Label    value" into the two columns "Label" and "value".
                String[] stringarr = System.Text.RegularExpressions.Regex.Split(matches[i], "  ");

                var col = new List<string>();
                foreach (string item in stringarr)
                {
                    if (!string.IsNullOrEmpty(item))
                        col.Add(item);
                }
                stringarr = col.ToArray();
                // A one-column line has no stringarr[1]. The catch then strips quotes from the
                // only column, so such lines still print.
                try
                {
                    stringarr[0] = stringarr[0].Replace("\"", "");
                    stringarr[1] = stringarr[1].Replace("\"", "");
                }
                catch (Exception) { stringarr[0] = stringarr[0].Replace("\"", ""); }
                // The "ЕСИР време:" line is not drawn, but y has already advanced for it, so its
                // row stays blank.
                if (stringarr[0] != "ЕСИР време:")
                {
                    if (i <= 6)
                        ev.Graphics.DrawString(stringarr[0].Trim(), printFont1, drawBrush, printRectangle, myStringAlignCenter);
                    else
                    {
                        try
                        {
                            ev.Graphics.DrawString(stringarr[0].Trim(), printFont1, drawBrush, printRectangle, myStringAlignNear);
                            ev.Graphics.DrawString(stringarr[1].Trim(), printFont1, drawBrush, printRectangle, myStringAlignFar);
                        }
                        catch (Exception)
                        {
                            ev.Graphics.DrawString(stringarr[0].Trim(), printFont1, drawBrush, printRectangle, myStringAlignFar);
                        }
                    }
                }
                lastint = i;
            };
            yPrintRectangle += heightPrintRectangle;
            lastint++;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // The "Артикли" line loses its dashes here, before it is drawn two rows later at its
            // index pointer.
            matches[pointer] = matches[pointer].Replace("-", "");

            // On 80 mm paper the title keeps its dashes and is padded to width 42 (80 / 2 + 2). On
            // other paper its dashes are removed and it is padded to paperSize / 2.
            int dashLen = 2;
            if (myClass.paperSize != 80)
            {
                dashLen = 0;
                matches[lastint] = matches[lastint].Replace("-", "");
            }
            // This line uses the 10-point font. All other rows use 8 points, except the 12-point
            // line further down.
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2 + dashLen, '-'), printFontKupac, drawBrushKupac, printRectangle, myStringAlignCenter);
            yPrintRectangle += heightPrintRectangle;
            lastint++;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // lastint is now pointer, so the "Артикли" line itself is printed here, left-aligned.
            ev.Graphics.DrawString(matches[lastint].Trim(), printFont1, drawBrush, printRectangle, myStringAlignNear);
            yPrintRectangle += heightPrintRectangle;
            lastint++;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            ev.Graphics.DrawString(matches[lastint].Trim(), printFont1, drawBrush, printRectangle, myStringAlignNear);
            // lastint is now pointer + 2, the column-heading row. It must split into at least four
            // columns.
            lastint++;
            String[] strarr = System.Text.RegularExpressions.Regex.Split(matches[lastint], "  ");
            var col1 = new List<string>();
            foreach (string item in strarr)
            {
                if (!string.IsNullOrEmpty(item))
                    col1.Add(item);
            }
            strarr = col1.ToArray();
            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
            // Each column rectangle starts at x = 5, so its width sets where right-aligned text
            // ends. On 80 mm paper that is 108, 196 and 280. On other paper it is 88, 150 and 197.
            if (myClass.paperSize == 80)
            {
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 103, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 191, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[2], printFont1, drawBrush, printRectangle, myStringAlignFar);
            }
            else
            {
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 83, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 145, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[2], printFont1, drawBrush, printRectangle, myStringAlignFar);
            }
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            ev.Graphics.DrawString(strarr[3], printFont1, drawBrush, printRectangle, myStringAlignFar);
            lastint++;
            // Each item takes two journal lines: a name line and a line of numbers, so the loop
            // steps by 2 from pointer + 3.
            for (int i = pointer + 3; i < matches.Count(); i += 2)
            {
                // A line starting with "-----" ends the item list. Every line reached here must
                // have at least five characters, or Substring throws.
                if (matches[i].Substring(0, 5) != "-----")
                {
                    yPrintRectangle += heightPrintRectangle;
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    string tmpSifra = matches[i].Trim();
                    // The trimmed name line is printed with "/" and the value myVar.seekJM returns
                    // for that same text.
                    tmpSifra = tmpSifra + "/" + myVar.seekJM(tmpSifra);
                    ev.Graphics.DrawString(tmpSifra, printFont1, drawBrush, printRectangle, myStringAlignNear);
                    // Numbers on the second item line are split on single spaces, unlike the other
                    // rows. Each number must therefore contain no spaces.
                    strarr = null; strarr = System.Text.RegularExpressions.Regex.Split(matches[i + 1], " ");
                    var col2 = new List<string>();
                    foreach (string item in strarr)
                    {
                        if (!string.IsNullOrEmpty(item))
                            col2.Add(item);
                    }
                    strarr = col2.ToArray();
                    yPrintRectangle += heightPrintRectangle;
                    if (myClass.paperSize == 80)
                    {
                        // These edges differ from the heading row on narrow paper: 125 here
                        // against 145 for the heading.
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 103, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignFar);
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 191, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    else
                    {
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 83, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignFar);
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 125, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    // A third number is optional. When the line has only two, the out-of-range
                    // index is caught and nothing more is drawn.
                    try
                    {
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[2], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    catch (Exception) { }
                    // lastint points at the second line of the item just drawn, so lastint + 1 is
                    // the next unread line.
                    lastint = i + 1;
                }
                else
                {
                    break;
                }
            }

            yPrintRectangle += heightPrintRectangle;
            // After at least one item, lastint is now the "-----" line that ended the list. It is
            // printed padded to the full paperSize width.
            lastint++;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize, '-'), printFont1, drawBrush, printRectangle, myStringAlignCenter);
            lastint++;
            // The totals run from here to the first line starting with "========". Lines shorter
            // than eight characters would make Substring throw.
            for (int i = lastint; i < matches.Count(); i++)
            {
                // When tipRacuna is 1, only lines starting with "Укуп" are printed. Other lines
                // move lastint forward without being drawn.
                if (tipRacuna == 1)
                {
                    if (matches[i].Substring(0, 4) == "Укуп")
                    {
                        yPrintRectangle += heightPrintRectangle;
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                        strarr = System.Text.RegularExpressions.Regex.Split(matches[i], "  ");
                        var col3 = new List<string>();
                        foreach (string item in strarr)
                        {
                            if (!string.IsNullOrEmpty(item))
                                col3.Add(item);
                        }
                        strarr = col3.ToArray();
                        ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    else
                    {
                        lastint = i;
                    }

                    // The "========" line first fails the "Укуп" test and sets lastint, so after
                    // the break lastint points at it.
                    if (matches[i].Substring(0, 8) == "========")
                    {
                        break;
                    }
                }
                else
                {
                    // For other invoice types, every totals line is printed as label and value
                    // until the "========" line.
                    if (matches[i].Substring(0, 8) != "========")
                    {
                        yPrintRectangle += heightPrintRectangle;
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                        strarr = System.Text.RegularExpressions.Regex.Split(matches[i], "  ");
                        var col3 = new List<string>();
                        foreach (string item in strarr)
                        {
                            if (!string.IsNullOrEmpty(item))
                                col3.Add(item);
                        }
                        strarr = col3.ToArray();
                        ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    else
                    {
                        // When tmp_invoiceType is 2, an extra row with the change is added before
                        // the totals close.
                        if (tmp_invoiceType == 2)
                        {
                            yPrintRectangle += heightPrintRectangle;
                            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                            ev.Graphics.DrawString("Повраћај:", printFont1, drawBrush, printRectangle, myStringAlignNear);
                            double change = 0;
                            try
                            {
                                double _cash = 0;
                                double _card = 0;
                                double _check = 0;
                                double _Wire_Transfer = 0;
                                double _Voucher = 0;
                                double _Mobile_Money = 0;
                                double _Other = 0;
                                double ukupno = 0;
                                // The change row is computed from the amounts stored for the
                                // record selected in selectDG, not from the journal text.
                                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                                {
                                    System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                                    provider.NumberFormat.NumberDecimalSeparator = ".";
                                    conn.Open();
                                    string query = string.Format("select * from racuni_view where id = {0} limit 1", selectDG);
                                    SQLiteCommand cmd = new SQLiteCommand(query, conn);
                                    SQLiteDataReader reader = cmd.ExecuteReader();
                                    // Only the first row is used, because the query is limited to
                                    // one record.
                                    reader.Read();

                                    _cash = myVar.toDouble(reader["_Cash"].ToString());
                                    _card = myVar.toDouble(reader["_Card"].ToString());
                                    _check = myVar.toDouble(reader["_Check"].ToString());
                                    _Wire_Transfer = myVar.toDouble(reader["_Wire_Transfer"].ToString());
                                    _Voucher = myVar.toDouble(reader["_Voucher"].ToString());
                                    _Mobile_Money = myVar.toDouble(reader["_Mobile_Money"].ToString());
                                    _Other = myVar.toDouble(reader["_Other"].ToString());
                                    ukupno = myVar.toDouble(reader["ukupno"].ToString());
                                }
                                // When no payment is recorded, cash is set to the total, so the
                                // printed change is 0.00. Every payment counts toward the change.
                                // Example: total 850, cash 1000 gives change 150.00.
                                if ((_cash + _Other + _Mobile_Money + _Voucher + _check + _card + _Wire_Transfer) == 0)
                                    _cash = ukupno;
                                change = (_cash + _card + _check + _Wire_Transfer + _Voucher + _Mobile_Money + _Other) - ukupno;
                                ev.Graphics.DrawString(change.ToString("N2"), printFont1, drawBrush, printRectangle, myStringAlignFar);
                            } catch { }
                        }
                        // lastint stays on the "========" line, which is printed next as the
                        // separator.
                        lastint = i;
                        break;
                    }
                }
            }

            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // The separator is padded to paperSize / 2, which is 40 on 80 mm paper.
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
            yPrintRectangle += heightPrintRectangle;
            lastint++;


            Font printFontCur = new Font("Courier New", 12);
            SolidBrush drawBrushCur = new SolidBrush(Color.Black);
            // The line after the separator has its '=' removed and is trimmed. centeredString is
            // then called with width regl.Length + 4 and a space fill. For example, a 10-character
            // line becomes a 14-character string.
            string regl = matches[lastint].Replace("=", "").Trim();
            regl = myVar.centeredString(regl, regl.Length + 4, ' ');

            // Create a rectangle for text placement
            RectangleF printRectangleCur = new RectangleF(10, yPrintRectangle, 200, heightPrintRectangle);


            float panelWidth = 80;
            float midpoint = panelWidth / 2;

            // Measure the size of the drawn text.
            SizeF textSize = ev.Graphics.MeasureString(regl, printFontCur);
            float drawStartX = midpoint - (textSize.Width / 2);

            // Only the rectangle's top-left corner, x = 10 and the current y, is passed on.
            // Horizontal placement comes from that point and the helper, not from the page width.
            var drawStartPoint = new PointF(printRectangleCur.X, printRectangleCur.Y);
            var extraShrink = -7f;
            var spaceCharExtraWidth = ev.Graphics.MeasureString(" ", printFontCur).Width;

            // extraShrink (-7) and the measured width of one space in 12-point Courier New are
            // passed to the helper, which places the characters itself.
            myVar.DrawStringWithAdjustedSpacing(ev.Graphics, regl, printFontCur, drawBrush, drawStartPoint, extraShrink, spaceCharExtraWidth);

            // This row advances 20 units instead of 15 because its font is taller.
            yPrintRectangle += 20;
            lastint++;



            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // The next line has its dashes removed and is padded with '=' to paperSize / 2.
            matches[lastint] = matches[lastint].Replace("-", "");
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
            lastint++;
            // Four-column rows follow until a line starting with "-----". Each row must split into
            // four columns on double spaces.
            for (int i = lastint; i < matches.Length; i++)
            {
                if (matches[i].Substring(0, 5) != "-----")
                {
                    yPrintRectangle += heightPrintRectangle;
                    strarr = null;
                    strarr = System.Text.RegularExpressions.Regex.Split(matches[i], "  ");
                    var col4 = new List<string>();
                    foreach (string item in strarr)
                    {
                        if (!string.IsNullOrEmpty(item))
                            col4.Add(item);
                    }
                    strarr = col4.ToArray();
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                    if (myClass.paperSize == 80)
                    {
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 103, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 191, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[2], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    else
                    {
                        // On narrow paper the third column ends at 5 + 131 = 136, not 150 as in
                        // the heading row.
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 83, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
                        printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, 131, heightPrintRectangle);
                        ev.Graphics.DrawString(strarr[2], printFont1, drawBrush, printRectangle, myStringAlignFar);
                    }
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    ev.Graphics.DrawString(strarr[3], printFont1, drawBrush, printRectangle, myStringAlignFar);
                }
                else
                {
                    // The table has no rows after its last "-----" line, so lastint is left on
                    // that line for the next step.
                    lastint = i;
                    break;
                }
            }

            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // The closing dashes are padded to the full paperSize width, like the line after the
            // item list.
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize, '-'), printFont1, drawBrush, printRectangle, myStringAlignCenter);
            lastint++;

            strarr = null;
            // The next line is one label/value pair, printed on a single row on any paper size.
            strarr = System.Text.RegularExpressions.Regex.Split(matches[lastint], "  ");
            var col5 = new List<string>();
            foreach (string item in strarr)
            {
                if (!string.IsNullOrEmpty(item))
                    col5.Add(item);
            }
            strarr = col5.ToArray();
            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);

            ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
            ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
            lastint++;

            yPrintRectangle += heightPrintRectangle;
            printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
            // This separator keeps its '=' characters and is padded to paperSize / 2.
            ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
            strarr = null;
            lastint++;
            strarr = System.Text.RegularExpressions.Regex.Split(matches[lastint], "  ");
            var col6 = new List<string>();
            foreach (string item in strarr)
            {
                if (!string.IsNullOrEmpty(item))
                    col6.Add(item);
            }
            strarr = col6.ToArray();
            // On 80 mm paper label and value share one row. On other paper the value moves to its
            // own row, so each pair uses two rows and moves y by 30.
            if (myClass.paperSize == 80)
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
            }
            else
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);

                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignNear);
            }

            strarr = null;
            lastint++;
            // The next pair uses the same layout: one row on 80 mm paper, two rows otherwise.
            strarr = System.Text.RegularExpressions.Regex.Split(matches[lastint], "  ");
            var col7 = new List<string>();
            foreach (string item in strarr)
            {
                if (!string.IsNullOrEmpty(item))
                    col7.Add(item);
            }
            strarr = col7.ToArray();
            if (myClass.paperSize == 80)
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
            }
            else
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);

                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignNear);
            }
            strarr = null;
            lastint++;
            // The last pair uses the same layout as well, and it is the last text line drawn
            // before the QR section.
            strarr = System.Text.RegularExpressions.Regex.Split(matches[lastint], "  ");
            var col8 = new List<string>();
            foreach (string item in strarr)
            {
                if (!string.IsNullOrEmpty(item))
                    col8.Add(item);
            }
            strarr = col8.ToArray();
            if (myClass.paperSize == 80)
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignFar);
            }
            else
            {
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                ev.Graphics.DrawString(strarr[0], printFont1, drawBrush, printRectangle, myStringAlignNear);
                yPrintRectangle += heightPrintRectangle;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);

                ev.Graphics.DrawString(strarr[1], printFont1, drawBrush, printRectangle, myStringAlignNear);
            }



            // The QR code encodes verificationUrl with error-correction level Q. GetGraphic(20)
            // draws 20 pixels per module, and DrawImage scales the result to 200 × 200.
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(verificationUrl,
            QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeAsBitmap = qrCode.GetGraphic(20);
            Image qrCodeImage = (Bitmap)qrCodeAsBitmap.Clone();



            yPrintRectangle += heightPrintRectangle;
            lastint++;
            // On 80 mm paper the QR code follows yPrintRectangle, so it moves with any change to
            // the rows above it.
            if (myClass.paperSize == 80)
            {
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                matches[lastint] = matches[lastint].Replace("=", "");
                // The line above the QR code has its '=' removed and is padded to 34 (80 / 2 - 6).
                ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2 - 6, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);

                yPrintRectangle += heightPrintRectangle;
                ev.Graphics.DrawImage(qrCodeImage, 42, yPrintRectangle, 200, 200);
                lastint++;

                // The next text starts 210 units lower: the 200-unit QR code plus a 10-unit gap.
                yPrintRectangle += 210;
                if (kopijaRefundacije)
                {
                    // Refund copies get a 30-unit gap and a signature row for the customer, on 80
                    // mm paper only.
                    yPrintRectangle += 30;
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    ev.Graphics.DrawString("Потпис купца ____________________________", printFont1, drawBrush, printRectangle, myStringAlignCenter);
                    yPrintRectangle += heightPrintRectangle;
                }

                // The closing line is optional. If the journal has no line at lastint, the index
                // error is caught and the page ends after the QR code.
                try
                {
                    yPrintRectangle += heightPrintRectangle;
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2 - 6, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
                }
                catch (Exception) { }
            }
            else
            {
                // On other paper the QR code's y comes from the line index, not from
                // yPrintRectangle. For example, lastint = 40 gives (40 + 4) × 16 + 21 = 725, or
                // 729 when tipRacuna is not 1. Changing row spacing above moves the text but not
                // the code.
                if (tipRacuna == 1)
                {
                    ev.Graphics.DrawImage(qrCodeImage, 4, ((lastint + 4) * 16) + 21, 200, 200);

                }
                else
                {
                    ev.Graphics.DrawImage(qrCodeImage, 4, ((lastint + 4) * 16) + 25, 200, 200);
                }

                lastint++;

                // The text after the QR code still follows yPrintRectangle, moved 215 units down
                // to clear the 200-unit image.
                yPrintRectangle += 215;
                printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                matches[lastint] = matches[lastint].Replace("=", "");
                ev.Graphics.DrawString(myVar.centeredString(matches[lastint], myClass.paperSize / 2 - 6, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
                try
                {
                    yPrintRectangle += heightPrintRectangle;
                    printRectangle = new RectangleF(xPrintRectangle, yPrintRectangle, widthPrintRectangle, heightPrintRectangle);
                    // The index is increased before it is read, so this prints the line after the
                    // one above. A journal that ends earlier is caught by the empty handler.
                    ev.Graphics.DrawString(myVar.centeredString(matches[++lastint], myClass.paperSize / 2 - 6, '='), printFont1, drawBrush, printRectangle, myStringAlignCenter);
                }
                catch (Exception) { }
            }
            // Every font, brush, string format and image created in this method is disposed once
            // the page is drawn, including both the QR bitmap and its clone. The method doesn't
            // set HasMorePages, so the copy always prints as one page.
            printFont1.Dispose(); drawBrush.Dispose(); printFontKupac.Dispose(); drawBrushKupac.Dispose(); printFontQR.Dispose(); img.Dispose(); format.Dispose(); myStringAlignCenter.Dispose(); myStringAlignNear.Dispose(); myStringAlignFar.Dispose(); printFontCur.Dispose(); drawBrushCur.Dispose(); qrCodeImage.Dispose(); qrCodeAsBitmap.Dispose(); qrCode.Dispose(); qrCodeData.Dispose(); qrGenerator.Dispose();
        }
    }
}
