/*
 * Prints a stored fiscal receipt and prepares its refund. printInvoice is a PrintPage handler that
 * reads the text in journal line by line with a running index j, and draws each part in turn: the
 * logo, header, article table, totals, tax table, payment and footer lines, and a QR code built
 * from verificationUrl. The layout depends on myClass.paperSize, with one set of widths for 80 and
 * another for any other value. napuniStavkeUKorpu copies the items of the receipt chosen by
 * selectDG from st_racuni into the table named by serverName, and invoice_item reads that same
 * table back as Invoice.Item entries with rounded, dot-formatted numbers. storno_all_racun_Click
 * sets up the refund panel for the same selectDG, filling each payment field the receipt used with
 * the sum of price times absolute quantity over the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Data.Common;
using Devart.Data.SQLite;
using System.Net.Http;
using QRCoder;
using System.Globalization;
using System.IO.Compression;
using Cyrillic.Convert;

namespace ixvinix
{
    public partial class pregled_racuna : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Draws the receipt on a single page by walking the journal in a fixed order. Each section
        /// assumes that the line or lines it needs come right after the ones the previous section
        /// used, so j always holds the index of the last journal line drawn. Adding or removing a
        /// line in the journal layout therefore moves every later section.
        /// </summary>
        private void printInvoice(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Mono lays printed text out in points whatever the page unit (text in a rectangle is
            // clipped away otherwise), so the page is drawn in points scaled to the hundredths of an
            // inch the layout is written in.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // With this scale, the 275 used as the width on 80 mm paper is 2.75 inches, which
            // comes to 198 points on the page.
            ev.Graphics.ScaleTransform(0.72f, 0.72f);
            // The journal may use CRLF or bare LF line endings. If splitting on CRLF gives a
            // single element, the text had no CRLF, so it is split again on LF.
            string[] fromFile = Regex.Split(journal, "\r\n");
            if (fromFile.Length == 1)
            {
                fromFile = Regex.Split(journal, "\n");
            }

            // The journal is laid out in columns, so it is printed in a monospaced font.
            Font drawFont = new Font("Courier New", 8);
            SolidBrush drawBrush = new SolidBrush(Color.Black);

            // The "bold" font is just the same face at a larger size. It is used for the article
            // heading and for the title line that follows the totals.
            Font drawFontBold = new Font("Courier New", 10);
            SolidBrush drawBrushBold = new SolidBrush(Color.Black);

            Font fontInvoice = new Font("Courier New", 8);

            float xMaxLen = 0;
            // xMaxLen is the width of every full-row text rectangle in hundredths of an inch.
            // Right-aligned values end at this edge: 275 on 80 mm paper and 192 on any other size.
            if (myClass.paperSize == 80)
            {
                xMaxLen = 275;
            }
            else
            {
                xMaxLen = 192;
            }

            // heightRedRed is the height of one printed row, and each drawn line first moves
            // yPoint down by this amount. yPoint starts at 40 because the logo covers y 5 to 40 on
            // 80 mm paper and y 10 to 40 otherwise.
            float heightRedRed = 15;
            float xPoint = 5;
            float yPoint = 40;


            /////// IMAGE //////////////
            Image img = Properties.Resources.logos_black1;

            if (myClass.paperSize == 80)
            {
                ev.Graphics.DrawImage(img, 42, 5, 200, 35);
            }
            else
            {
                ev.Graphics.DrawImage(img, 2, 10, 200, 30);
            }

            //Uredi format
            System.Drawing.StringFormat frontColorFormatP = new System.Drawing.StringFormat();
            frontColorFormatP.FormatFlags = System.Drawing.StringFormatFlags.DirectionRightToLeft;

            // The first journal line is the title. Its '=' characters are removed and it is padded
            // again with '=' through centeredString, using a width of paperSize / 2 - 4 (36 when
            // paperSize is 80).
            fromFile[0] = fromFile[0].Replace("=", "");
            fromFile[0] = myVar.centeredString(fromFile[0], myClass.paperSize / 2 - 4, '=');

            // NoWrap together with centered alignment keeps separator and title lines on a single
            // row inside the rectangle.
            StringFormat drawFormat2 = new StringFormat(StringFormatFlags.NoWrap);
            drawFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
            drawFormat2.Alignment = System.Drawing.StringAlignment.Center;

            System.Drawing.RectangleF r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(fromFile[0], drawFont, drawBrush, r, drawFormat2);

            // Drawing one string with Near and another with Far in the same rectangle gives a
            // label at the left edge and a value at the right edge of the same row.
            StringFormat drawFormatForEachString = new StringFormat();
            drawFormatForEachString.Alignment = StringAlignment.Near;

            StringFormat drawFormatForEachStringRight = new StringFormat();
            drawFormatForEachStringRight.Alignment = StringAlignment.Far;

            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

            string oznakaArtikli = "Артикли";
            int j = 0;
            int indeksArtikala = myVar.seekEleInArr(fromFile, oznakaArtikli);
            for (int i = 1; i < indeksArtikala - 1; i++)
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

                // Fields are separated by runs of two or more spaces. Splitting on exactly two
                // spaces leaves empty pieces and pieces with a leading space: "ПИБ:     123" (five
                // spaces) splits to "ПИБ:", "", " 123". The empty piece is dropped here, and the
                // leading space is trimmed when the field is drawn.
                string[] line = Regex.Split(fromFile[i], "  ");
                List<string> resultArr = new List<string>();

                foreach (string str in line)
                {
                    if (!string.IsNullOrEmpty(str))
                        resultArr.Add(str);
                }

                line = resultArr.ToArray();

                // A line with only one field makes line[1] throw. The catch then strips quotes
                // from the single field alone.
                try
                {
                    line[0] = line[0].Replace("\"", "");
                    line[1] = line[1].Replace("\"", "");
                }
                catch
                {
                    line[0] = line[0].Replace("\"", "");
                }

                // The ЕСИР време line is not drawn, but yPoint has already been advanced for it,
                // so a blank row is left in its place.
                if (line[0] != "ЕСИР време:")
                {
                    // The first six header lines are centered. Later lines are drawn as a label on
                    // the left and a value on the right; when a line has no second field, the
                    // catch draws the single field right-aligned.
                    if (i <= 6)
                    {
                        ev.Graphics.DrawString(line[0].Trim(), drawFont, drawBrush, r, drawFormat2);
                    }
                    else
                    {
                        try
                        {
                            ev.Graphics.DrawString(line[0].Trim(), drawFont, drawBrush, r, drawFormatForEachString);
                            ev.Graphics.DrawString(line[1].Trim(), drawFont, drawBrush, r, drawFormatForEachStringRight);
                        }
                        catch
                        {
                            ev.Graphics.DrawString(line[0].Trim(), drawFont, drawBrush, r, drawFormatForEachStringRight);
                        }


                    }
                }
                // j keeps the index of the last header line handled, and the sections below
                // continue from it.
                j = i;
            }

            yPoint += heightRedRed;
            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

            // The dashes are removed from the marker line at indeksArtikala itself, while the line
            // actually drawn is fromFile[j]. On 80 mm paper j should land on the marker so both
            // are the same line; on other paper the dashes are stripped from fromFile[j]
            // explicitly before re-padding.
            fromFile[(indeksArtikala)] = fromFile[(indeksArtikala)].Replace("-", "");
            // On 80 mm paper the heading is centered over paperSize / 2 + 2 characters, which is
            // 42. On any other size the width is paperSize / 2.
            int whiteSpacePx = 2;

            if (myClass.paperSize != 80)
            {
                whiteSpacePx = 0;
                fromFile[j] = fromFile[j].Replace("-", "");
            }

            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], myClass.paperSize / 2 + whiteSpacePx, '-'), drawFontBold, drawBrushBold, r, drawFormat2);

            yPoint += heightRedRed;
            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The two lines after the article heading are drawn left-aligned, trimmed but
            // otherwise unchanged.
            ev.Graphics.DrawString(fromFile[j].Trim(), drawFont, drawBrush, r, drawFormatForEachString);

            yPoint += heightRedRed;
            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(fromFile[j].Trim(), drawFont, drawBrush, r, drawFormatForEachString);

            // artikli
            j++;
            // This is the column header row of the article table, made of four fields split the
            // same way as header lines. Field 0 sits at the left. Fields 1 and 2 are right-aligned
            // inside rectangles 103 and 191 wide, and field 3 inside the full width, so on 80 mm
            // paper the columns end at x 103, 191 and 275.
            string[] articleFromFatura = System.Text.RegularExpressions.Regex.Split(fromFile[j], "  ");
            List<string> resultArr2 = new List<string>();
            foreach (string str in articleFromFatura)
            {
                if (!string.IsNullOrEmpty(str))
                    resultArr2.Add(str);
            }
            articleFromFatura = resultArr2.ToArray();

            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);

            if (myClass.paperSize == 80)
            {
                r = new System.Drawing.RectangleF(xPoint, yPoint, 103, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);

                r = new System.Drawing.RectangleF(xPoint, yPoint, 191, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[2], drawFont, drawBrush, r, drawFormatForEachStringRight);
            }
            else
            {
                // On narrower paper the same columns end at x 83, 145 and 192.
                r = new System.Drawing.RectangleF(xPoint, yPoint, 83, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);

                r = new System.Drawing.RectangleF(xPoint, yPoint, 145, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[2], drawFont, drawBrush, r, drawFormatForEachStringRight);
            }

            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(articleFromFatura[3], drawFont, drawBrush, r, drawFormatForEachStringRight);

            // The article loop below starts from indeksArtikala + 3 instead of from j. The j value
            // set here is replaced inside the loop for each article drawn.
            j++;

            //ispisi artikle
            for (int i = (indeksArtikala + 3); i < fromFile.Count(); i += 2)
            {
                // Each article takes two journal lines, a name line and a numbers line, which is
                // why the loop steps by 2. The loop stops at the first line that starts with five
                // dashes.
                if (fromFile[i].Substring(0, 5) != "-----")
                {
                    yPoint += heightRedRed;
                    r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                    string xStr = fromFile[i].Trim();
                    // After the trimmed name line, a "/" and the value myVar.seekJM returns for
                    // that text are appended before the line is drawn.
                    xStr = xStr + "/" + myVar.seekJM(xStr);
                    ev.Graphics.DrawString(xStr, drawFont, drawBrush, r, drawFormatForEachString);

                    articleFromFatura = null;
                    // The numbers line is split on single spaces, so every run of spaces separates
                    // fields. Two values are required. The third is right-aligned to the full
                    // width, and if it is missing the empty catch leaves that column blank.
                    articleFromFatura = Regex.Split(fromFile[i + 1], " ");
                    resultArr2 = new List<string>();
                    foreach (string str in articleFromFatura)
                    {
                        if (!string.IsNullOrEmpty(str))
                            resultArr2.Add(str);
                    }

                    articleFromFatura = resultArr2.ToArray();

                    yPoint += heightRedRed;
                    if (myClass.paperSize == 80)
                    {
                        r = new System.Drawing.RectangleF(xPoint, yPoint, 103, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachStringRight);

                        r = new System.Drawing.RectangleF(xPoint, yPoint, 191, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }
                    else
                    {
                        r = new System.Drawing.RectangleF(xPoint, yPoint, 83, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachStringRight);

                        r = new System.Drawing.RectangleF(xPoint, yPoint, 145, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }

                    try
                    {
                        r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[2], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }
                    catch
                    {

                    }

                    // j ends on the numbers line of the last article drawn, so the dashed
                    // separator is expected at j + 1.
                    j = i + 1;
                }
                else
                {
                    break;
                }
            }

            yPoint += heightRedRed;
            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The dashed line after the articles is centered with the full paperSize as its width,
            // for example 80 on 80 mm paper.
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], myClass.paperSize, '-'), drawFont, drawBrush, r, drawFormat2);

            j++;
            for (int i = j; i < fromFile.Count(); i++)
            {
                // When tipRacuna is 1, only lines that start with "Укуп" are drawn as label/value
                // rows, and every other line just moves j. Either way, the loop stops on the first
                // line that starts with eight '=' characters, leaving j on that line.
                if(tipRacuna == 1)
                {
                    if (fromFile[i].Substring(0, 4) == "Укуп")
                    {
                        yPoint += heightRedRed;
                        r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

                        string[] line = Regex.Split(fromFile[i], "  ");
                        List<string> resultArr = new List<string>();

                        foreach (string str in line)
                        {
                            if (!string.IsNullOrEmpty(str))
                                resultArr.Add(str);
                        }

                        line = resultArr.ToArray();
                        ev.Graphics.DrawString(line[0], drawFont, drawBrush, r, drawFormatForEachString);
                        ev.Graphics.DrawString(line[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }
                    else
                    {
                        j = i;
                    }

                    if (fromFile[i].Substring(0, 8) == "========")
                    {
                        break;
                    }
                }
                else
                {
                    // For any other tipRacuna, every line up to the '=' line is drawn as a
                    // label/value row. On reaching the '=' line, the change row may be added, and
                    // then j is set to that line.
                    if (fromFile[i].Substring(0, 8) != "========")
                    {
                        yPoint += heightRedRed;
                        r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

                        string[] line = Regex.Split(fromFile[i], "  ");
                        List<string> resultArr = new List<string>();

                        foreach (string str in line)
                        {
                            if (!string.IsNullOrEmpty(str))
                                resultArr.Add(str);
                        }

                        line = resultArr.ToArray();
                        ev.Graphics.DrawString(line[0], drawFont, drawBrush, r, drawFormatForEachString);
                        ev.Graphics.DrawString(line[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }
                    else
                    {
                        //Povracaj
                        if(tmp_invoiceType == 2)
                        {
                            yPoint += heightRedRed;
                            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);

                            // The change row is only added when tmp_invoiceType is 2. The label is
                            // drawn before the amount is looked up, so if the lookup throws, the
                            // empty catch leaves the label with no amount.
                            ev.Graphics.DrawString("Повраћај:", drawFont, drawBrush, r, drawFormatForEachString);

                            double zzkol = 0;
                            try
                            {
                                double zzgot = 0;
                                double zzkard = 0;
                                double zzcek = 0;
                                double zzviruman = 0;
                                double zzvaucer = 0;
                                double zzmobilni = 0;
                                double zzdrugo = 0;
                                double zzukupno = 0;

                                using (var conn1 = new SQLiteConnection(myClass.connStr))
                                {
                                    var cul = new CultureInfo("en-US");
                                    cul.NumberFormat.NumberDecimalSeparator = @".";

                                    conn1.Open();
                                    // Payment amounts come from the first racuni_view row whose id
                                    // equals selectDG, the receipt that is currently selected.
                                    string query = string.Format("select * from racuni_view where id = {0} limit 1", selectDG);
                                    SQLiteCommand cmd = new SQLiteCommand(query, conn1);

                                    SQLiteDataReader dr = cmd.ExecuteReader(); dr.Read();
                                    
                                    zzgot = myVar.toDouble(dr["_Cash"].ToString());
                                    zzkard = myVar.toDouble(dr["_Card"].ToString());
                                    zzcek = myVar.toDouble(dr["_Check"].ToString());
                                    zzviruman = myVar.toDouble(dr["_Wire_Transfer"].ToString());
                                    zzvaucer = myVar.toDouble(dr["_Voucher"].ToString());
                                    zzmobilni = myVar.toDouble(dr["_Mobile_Money"].ToString());
                                    zzdrugo = myVar.toDouble(dr["_Other"].ToString());
                                    zzukupno = myVar.toDouble(dr["ukupno"].ToString());
                                }

                                // When no payment at all was recorded, the whole total is treated
                                // as cash, so the change computes to zero.
                                if ((zzdrugo + zzmobilni + zzvaucer + zzcek + zzkard + zzgot + zzviruman) == 0)
                                    zzgot = zzukupno;

                                // Change = tendered minus total, over every payment method. For
                                // example cash 1000, card 0, total 850 gives 150.00.
                                zzkol = zzgot + zzkard + zzcek + zzvaucer + zzdrugo + zzmobilni + zzviruman - zzukupno;

                                // N2 formats the change with two decimals and the current
                                // culture's separators.
                                ev.Graphics.DrawString(zzkol.ToString("N2"), drawFont, drawBrush, r, drawFormatForEachStringRight);
                            }
                            catch
                            {

                            }

                        }
                        j = i;
                        break;
                    }
                }


            }

            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // j is on the '=' line where the totals section ended. That line is drawn again,
            // centered at paperSize / 2 with '=' padding.
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], (myClass.paperSize / 2), '='), drawFont, drawBrush, r, drawFormat2);
            yPoint += heightRedRed;

            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The line after it is trimmed and centered with space padding at paperSize / 2 - 10
            // (30 on 80 mm paper), in the larger font.
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j].Trim(), (myClass.paperSize / 2) - 10, ' '), drawFontBold, drawBrush, r, drawFormat2);
            yPoint += heightRedRed;

            j++;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The next '=' line has its '=' characters removed and is padded again at paperSize /
            // 2, the same as the title line at the top.
            fromFile[j] = fromFile[j].Replace("=", "");
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], (myClass.paperSize / 2), '='), drawFont, drawBrush, r, drawFormat2);
            j++;
            // The tax table uses the same four-column row layout as the article header, up to the
            // next line that starts with five dashes. On narrower paper its middle column ends at
            // 131, not 145.
            for (int i = j; i < fromFile.Count(); i++)
            {
                if (fromFile[i].Substring(0, 5) != "-----")
                {
                    yPoint += heightRedRed;

                    articleFromFatura = null;
                    articleFromFatura = Regex.Split(fromFile[i], "  ");
                    resultArr2 = new List<string>();
                    foreach (string str in articleFromFatura)
                    {
                        if (!string.IsNullOrEmpty(str))
                            resultArr2.Add(str);
                    }

                    articleFromFatura = resultArr2.ToArray();

                    r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                    ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);

                    if (myClass.paperSize == 80)
                    {
                        r = new System.Drawing.RectangleF(xPoint, yPoint, 103, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);

                        r = new System.Drawing.RectangleF(xPoint, yPoint, 191, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[2], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }
                    else
                    {
                        r = new System.Drawing.RectangleF(xPoint, yPoint, 83, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);

                        r = new System.Drawing.RectangleF(xPoint, yPoint, 131, heightRedRed);
                        ev.Graphics.DrawString(articleFromFatura[2], drawFont, drawBrush, r, drawFormatForEachStringRight);
                    }

                    r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                    ev.Graphics.DrawString(articleFromFatura[3], drawFont, drawBrush, r, drawFormatForEachStringRight);
                }
                else
                {
                    // j is left on the dashed line, which is drawn just after the loop.
                    j = i;
                    break;
                }
            }

            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], myClass.paperSize, '-'), drawFont, drawBrush, r, drawFormat2);

            // PIB prodavca
            j++;
            articleFromFatura = null;
            // The seller line is one label/value pair split on runs of two spaces.
            articleFromFatura = Regex.Split(fromFile[j], "  ");
            resultArr2 = new List<string>();
            foreach (string str in articleFromFatura)
            {
                if (!string.IsNullOrEmpty(str))
                    resultArr2.Add(str);
            }
            articleFromFatura = resultArr2.ToArray();

            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
            ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);


            j++;
            yPoint += heightRedRed;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The line after the seller line is a '=' separator, centered at paperSize / 2.
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], (myClass.paperSize / 2), '='), drawFont, drawBrush, r, drawFormat2);

            // Paid amount
            articleFromFatura = null;
            j++;
            articleFromFatura = Regex.Split(fromFile[j], "  ");
            resultArr2 = new List<string>();
            foreach (string str in articleFromFatura)
            {
                if (!string.IsNullOrEmpty(str))
                    resultArr2.Add(str);
            }
            articleFromFatura = resultArr2.ToArray();

            // On 80 mm paper, label and value share one row. On narrower paper they go on two
            // rows, both left-aligned, so this section uses one extra row of height. The signature
            // and footer sections below follow the same rule.
            if (myClass.paperSize == 80)
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
            }
            else
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachString);
            }

            // Signature
            articleFromFatura = null;
            j++;
            // The signature line is split the same way and needs two fields.
            articleFromFatura = Regex.Split(fromFile[j], "  ");
            resultArr2 = new List<string>();
            foreach (string str in articleFromFatura)
            {
                if (!string.IsNullOrEmpty(str))
                    resultArr2.Add(str);
            }
            articleFromFatura = resultArr2.ToArray();

            if (myClass.paperSize == 80)
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
            }
            else
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachString);
            }

            // Footer
            articleFromFatura = null;
            j++;
            // The footer line also needs two fields, and it is laid out by the same paper-size
            // rule.
            articleFromFatura = Regex.Split(fromFile[j], "  ");
            resultArr2 = new List<string>();
            foreach (string str in articleFromFatura)
            {
                if (!string.IsNullOrEmpty(str))
                    resultArr2.Add(str);
            }
            articleFromFatura = resultArr2.ToArray();

            if (myClass.paperSize == 80)
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachStringRight);
            }
            else
            {
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[0], drawFont, drawBrush, r, drawFormatForEachString);
                yPoint += heightRedRed;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                ev.Graphics.DrawString(articleFromFatura[1], drawFont, drawBrush, r, drawFormatForEachString);
            }


            yPoint += heightRedRed;
            j += 1;
            r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
            // The closing '=' line is stripped and padded again at paperSize / 2 - 2 (38 on 80 mm
            // paper).
            fromFile[j] = fromFile[j].Replace("=", "");
            ev.Graphics.DrawString(myVar.centeredString(fromFile[j], (myClass.paperSize / 2) - 2, '='), drawFont, drawBrush, r, drawFormat2);

            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The QR code encodes verificationUrl at error-correction level Q, which recovers
            // about a quarter of damaged modules. GetGraphic(20) renders 20 pixels per module, and
            // the image is then scaled to 200 by 200 when drawn.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(verificationUrl, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);

            yPoint += heightRedRed;
            System.Drawing.Image img1 = (Image)qrCodeImage.Clone();
            if (myClass.paperSize == 80)
            {
                // On 80 mm paper the QR code is drawn at the current yPoint. yPoint then moves 210
                // past it, and the optional line after it is drawn, with a missing line absorbed
                // by the catch.
                ev.Graphics.DrawImage(img1, 42, yPoint, 200, 200);

                yPoint += 210;

                try
                {
                    yPoint += heightRedRed;
                    r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                    ev.Graphics.DrawString(myVar.centeredString(fromFile[++j], (myClass.paperSize / 2) - 6, '='), drawFont, drawBrush, r, drawFormat2);
                }
                catch { }
            }
            else
            {
                if(tipRacuna == 1)
                {
                    // On narrower paper the QR position comes from j, not from yPoint: the top is
                    // (j + 4) * 16 + 21, for example 725 when j is 40, or 4 lower when tipRacuna
                    // is not 1. yPoint is then moved 15 + 215 so the text lines land below the
                    // image.
                    ev.Graphics.DrawImage(img1, 4, (j + 4) * 16 + 21, 200, 200);
                }
                else
                {
                    ev.Graphics.DrawImage(img1, 4, (j + 4) * 16 + 25, 200, 200);
                }

                j++;
                yPoint += heightRedRed;
                yPoint += 215;
                r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                // On narrower paper the next journal line is also stripped of '=' and padded again
                // before the optional last line.
                fromFile[j] = fromFile[j].Replace("=", "");
                ev.Graphics.DrawString(myVar.centeredString(fromFile[j], (myClass.paperSize / 2) - 6, '='), drawFont, drawBrush, r, drawFormat2);

                try
                {
                    yPoint += heightRedRed;
                    r = new System.Drawing.RectangleF(xPoint, yPoint, xMaxLen, heightRedRed);
                    ev.Graphics.DrawString(myVar.centeredString(fromFile[++j], (myClass.paperSize / 2) - 6, '='), drawFont, drawBrush, r, drawFormat2);
                }
                catch { }
            }
            // Every font, brush, format and image is created again on each call to this handler,
            // so they are all released here at the end of the page.
            drawFont.Dispose(); drawBrush.Dispose(); drawFontBold.Dispose(); drawBrushBold.Dispose(); fontInvoice.Dispose(); img.Dispose(); frontColorFormatP.Dispose(); drawFormat2.Dispose(); drawFormatForEachString.Dispose(); drawFormatForEachStringRight.Dispose(); qrCodeImage.Dispose(); img1.Dispose(); qrCode.Dispose(); qrCodeData.Dispose(); qrGenerator.Dispose();
        }

        /// <summary>
        /// Builds the fiscal request item list from every row of the table named by serverName,
        /// which this class also fills when receipt items are copied into the cart. Quantity is
        /// rounded to 3 decimals; unit price and total to 2 decimals; all written with a dot.
        /// </summary>
        private List<Invoice.Item> invoice_item()
        {
            List<Invoice.Item> _itms = new List<Invoice.Item>();

            using (var conn = new SQLiteConnection(myClass.connStr))
            {

                // The table name comes from serverName, the same table napuniStavkeUKorpu fills
                // from the selected receipt.
                string query1 = string.Format("select * from '{0}'", serverName);

                conn.Open();
                SQLiteCommand cmd1 = new SQLiteCommand(query1, conn);
                SQLiteDataReader dr1 = cmd1.ExecuteReader();

                while (dr1.Read())
                {
                    string oznakaStope = dr1["oznaka_stope"].ToString();

                    // Quantity is rounded to three decimals before it is formatted. For example,
                    // 1.23456 becomes "1.235".
                    double kol = Math.Round(myVar.toDouble(dr1["kolicina"].ToString()), 3);

                    string article_name = dr1["naziv"].ToString().Replace("\t", "");

                    // Substring throws when the name is shorter than 35 characters, and the catch
                    // then keeps the whole name. A 50-character name is cut to its first 35
                    // characters; a 20-character name is left as it is.
                    try
                    {
                        article_name = article_name.Substring(0, 35);
                    }
                    catch { }

                    string artika_id = dr1["sifra"].ToString();

                    if (!myVar.IsValidGtin(artika_id))
                        artika_id = null;

                    // When myClass.production is 1, the item label is the row's oznaka_stope
                    // converted with ToSerbianCyrilic. Otherwise every item gets the fixed label
                    // "A".
                    if (myClass.production == 1)
                    {
                        oznakaStope = oznakaStope.ToSerbianCyrilic();
                        _itms.Add(new Invoice.Item()
                        {
                            name = article_name,
                            quantity = kol.ToString(CultureInfo.InvariantCulture),

                            labels = new string[] { oznakaStope },

                            unitPrice = Math.Round(myVar.toDouble(dr1["cena"].ToString()), 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(dr1["ukupno"].ToString()), 2).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                    else
                    {
                        _itms.Add(new Invoice.Item()
                        {
                            name = article_name,
                            quantity = kol.ToString(CultureInfo.InvariantCulture),

                            labels = new string[] { "A" },

                            unitPrice = Math.Round(myVar.toDouble(dr1["cena"].ToString()), 2).ToString(CultureInfo.InvariantCulture),
                            totalAmount = Math.Round(myVar.toDouble(dr1["ukupno"].ToString()), 2).ToString(CultureInfo.InvariantCulture)
                        });
                    }
                }
                dr1.Close();
                conn.Close();
            }

            return _itms;
        }

        private void storno_all_racun_Click(object sender, EventArgs e)
        {
            // Any earlier error state is cleared, and nothing else happens unless a receipt is
            // selected (selectDG > 0).
            is_error.Checked = false;

            if (selectDG > 0)
            {
                iznos_gotovina.Text = "";
                iznos_kartica.Text = "";
                iznos_cek.Text = "";
                iznos_virman.Text = "";
                iznos_vaucer.Text = "";
                drugo_iznos.Text = "";
                broj_legitimacije.Text = "";

                // The refund panel and its confirm button are shown, and the copy button is
                // hidden.
                groupBox.Visible = true;
                storniraj.Visible = true;
                makeCopy.Visible = false;

                using (var conn = new SQLiteConnection(myClass.connStr))
                {
                    long i = dgItems.RowCount;
                    double uk = 0;
                    // The refund amount is the sum of price (cell 5) times the absolute quantity
                    // (cell 4) over all grid rows. A cell that fails to convert adds 0. For
                    // example, rows 2 × 150 and -1 × 100 give 300 + 100 = 400.
                    for (int j = 0; j < i; j++)
                    {
                        double cena = 0;
                        try
                        {
                            cena = myVar.toDouble(dgItems.Rows[j].Cells[5].Value.ToString());
                        }
                        catch { }

                        double kol = 0;
                        try
                        {
                            kol = Math.Abs(myVar.toDouble(dgItems.Rows[j].Cells[4].Value.ToString()));
                        }
                        catch { }

                        string str = dgItems.Rows[j].Cells[0].Value.ToString();

                        try
                        {
                            uk += cena * kol;
                        }
                        catch { }

                    }

                    conn.Open();

                    string query = string.Format("select * from racuni where id = {0}", selectDG);
                    SQLiteCommand cmd = new SQLiteCommand(query, conn);

                    SQLiteDataReader dr = cmd.ExecuteReader(); dr.Read();

                    labelRacun.Text = dr["datum"].ToString();
                    labelBroj.Text = "PFR broj računa: " + dr["invoiceNumber"].ToString();
                    labelIznos.Text = "Ukupan iznos računa: " + dr["ukupno"].ToString();

                    broj_legitimacije.Text = "";

                    prefix = "";
                    // Each payment field whose stored amount on the receipt is above zero gets the
                    // full computed total. A receipt paid partly in cash and partly by card shows
                    // 400 in both fields, and fields for methods that were not used stay empty.
                    if (myVar.toDouble(dr["_Cash"].ToString()) > 0)
                        iznos_gotovina.Text = uk.ToString();

                    if (myVar.toDouble(dr["_Card"].ToString()) > 0)
                        iznos_kartica.Text = uk.ToString();

                    if (myVar.toDouble(dr["_Check"].ToString()) > 0)
                        iznos_cek.Text = uk.ToString();

                    if (myVar.toDouble(dr["_Wire_Transfer"].ToString()) > 0)
                        iznos_virman.Text = uk.ToString();

                    if (myVar.toDouble(dr["_Voucher"].ToString()) > 0)
                        iznos_vaucer.Text = uk.ToString();

                    if (myVar.toDouble(dr["_Other"].ToString()) > 0)
                        drugo_iznos.Text = uk.ToString();

                    dr.Close();

                    // The receipt grid is hidden while the refund panel is shown.
                    dgRacuni.Visible = false;

                    napuni_tip_box();
                }
            }
        }

        private void napuniStavkeUKorpu()
        {
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                string idR = "";

                // The receipt is looked up by selectDG only to read back its stored id, and that
                // id is then used as a parameter for the item query.
                string query = string.Format("select * from racuni where id = '{0}'", selectDG);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(query, conn);
                SQLiteDataReader dr = cmd.ExecuteReader();

                dr.Read();
                idR = dr["id"].ToString();
                dr.Close();

                cmd = new SQLiteCommand("select * from st_racuni where id_racuna = :idRacuna", conn);
                cmd.Parameters.AddWithValue("idRacuna", idR);
                dr = cmd.ExecuteReader();

                // All item rows are read and the reader is closed before any insert runs on the
                // same connection.
                List<string[]> rows = new List<string[]>();

                while (dr.Read())
                {
                    // Field order must match the insert columns p0..p12: oznaka_stope is read
                    // twice, first as the tax column porez and then as oznaka_stope. Numbers are
                    // written with a dot, so the cart stores them as numbers whatever the culture.
                    rows.Add(new string[] {
                        dr["sifra"].ToString(),
                        dr["bar_code"].ToString(),
                        dr["naziv"].ToString(),
                        Convert.ToString(dr["kolicina"], CultureInfo.InvariantCulture),
                        dr["oznaka_stope"].ToString(),
                        Convert.ToString(dr["prodajna_cena"], CultureInfo.InvariantCulture),
                        Convert.ToString(dr["ukupno"], CultureInfo.InvariantCulture),
                        dr["vrednost_stope"].ToString(),
                        dr["id_art"].ToString(),
                        dr["id_poreske_stope"].ToString(),
                        dr["oznaka_stope"].ToString(),
                        dr["jm"].ToString(),
                        dr["roba"].ToString() });
                }
                dr.Close();

                // Rows are appended to whatever the serverName table already holds. Parameter
                // names p0 to p12 follow the array index k, so the order of the array decides
                // which column each value goes into.
                query = String.Format("insert into '{0}' (sifra, barCode, naziv, kolicina, porez, cena, ukupno, porezProc, idArt, id_p_stope, oznaka_stope, jm, roba) values ( " +
            ":p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, :p10, :p11, :p12)", serverName);

                foreach (string[] row in rows)
                {
                    // A new command is made for each row so that parameters from the previous row
                    // do not carry over.
                    cmd = new SQLiteCommand(query, conn);
                    for (int k = 0; k < row.Length; k++)
                    {
                        cmd.Parameters.AddWithValue("p" + k, row[k]);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
