/*
 * Draws a copy of a receipt onto one printed page by reading the saved text in journal line by
 * line and redrawing each section with its own layout. A single index i walks through the journal
 * lines while posT moves down the page by lineSize per row, so each section starts where the
 * previous one stopped. The layout relies on the journal keeping its expected order of header
 * lines, item pairs, and dashed and '=' divider lines. Column edges and widths switch on
 * myClass.paperSize: 80 takes the wide layout and any other value the narrow one. Besides the
 * journal, the method reads tipRacuna and tmp_invoiceType to choose how the totals are shown,
 * selectDG to look up payments for the change amount, and verificationUrl for the QR code near the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Printing;
using System.Drawing;
using QRCoder;
using MetroFramework.Controls;
using ComponentFactory.Krypton.Toolkit;
using Devart.Data.SQLite;
using System.Globalization;

namespace ixvinix
{
    public partial class pregled_racuna : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private void printInvoiceCopy(object sender, PrintPageEventArgs ev)
        {
            // Mono lays printed text out in points whatever the page unit (text in a rectangle is
            // clipped away otherwise), so the page is drawn in points scaled to the hundredths of an
            // inch the layout is written in.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // A point is 1/72 inch, so scaling by 0.72 makes one unit 1/100 inch; for example,
            // stampArea 275 spans 198 points, which is 2.75 inches.
            ev.Graphics.ScaleTransform(0.72f, 0.72f);
            // Lines are split on CRLF first. A result with one element means no CRLF was found, so
            // the text is split again on bare LF; a journal that really has one line gives one
            // element either way.
            string[] jnal = Regex.Split(journal, "\r\n");
            if (jnal.Length == 1)
            {
                jnal = Regex.Split(journal, "\n");
            }

            Font drawFont = new Font("Courier New", 8);
            SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.Black);
            // Set when any journal line carries that marker text. It only adds the customer
            // signature line below the QR code, and only on 80 paper.
            bool isKopija = jnal.Any(s => s != null && s.Contains("КОПИЈА - РЕФУНДАЦИЈА"));

            Font fontPeople = new Font("Courier New", 10);
            SolidBrush brushPeople = new SolidBrush(Color.Black);

            Font prviRed = new Font("Courier New", 8);
            float stampArea = 0;

            // stampArea is the width of every full row: 275 units (2.75 in) on 80 paper and 192
            // (1.92 in) on any other size, so right-aligned values end at posL + stampArea, which
            // is 280 on 80 paper.
            if (myClass.paperSize == 80)
            {
                stampArea = 275;
            }
            else
            {
                stampArea = 192;
            }
            // Each row moves posT down by lineSize (15 units), and every row rectangle starts at
            // the left margin posL of 5.
            float lineSize = 15;
            float posL = 5;
            float posT = 40;
            Image newImage = ixvinix.Properties.Resources.logos_black1;
            // The logo position and height differ per paper width. Text always starts at posT 40,
            // so on either paper the logo ends at 40 (5 to 40, or 10 to 40).
            if (myClass.paperSize == 80)
            {
                ev.Graphics.DrawImage(newImage, 42, 5, 200, 35);
            }else
            {
                ev.Graphics.DrawImage(newImage, 2, 10, 200, 30);
            }
            StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            // The first line loses its own '=' fill and is rebuilt around the text by
            // myVar.centeredString with '=' as the fill; on 80 paper the width argument is 80/2-4
            // = 36.
            jnal[0] = jnal[0].Replace("=", "");
            jnal[0] = myVar.centeredString(jnal[0], myClass.paperSize / 2-4, '=');


            StringFormat stringFormatHeader = new StringFormat(StringFormatFlags.NoWrap);
            stringFormatHeader.LineAlignment = StringAlignment.Center;
            stringFormatHeader.Alignment = StringAlignment.Center;
            RectangleF focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            
            // NoWrap with centered alignment keeps the header on one row inside the 15-unit
            // rectangle at posT 40.
            ev.Graphics.DrawString(jnal[0], drawFont, drawBrush, focusRectangle, stringFormatHeader);

            StringFormat stringFormatLeft = new StringFormat() { Alignment = StringAlignment.Near };
            StringFormat stringFormatRight = new StringFormat() { Alignment = StringAlignment.Far };

            // This advance, plus the one at the top of the loop, places the first header row at
            // 70, which leaves the row at 55 blank.
            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            string oznakaArtikli = "Артикли";

            int i = 0;
            int ij = myVar.seekEleInArr(jnal, oznakaArtikli);
            for (int ik = 1; ik < ij - 1; ik++)
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                // Splitting on two spaces and dropping the empty pieces separates a label from its
                // value when two or more spaces lie between them, while single spaces inside a
                // label survive. Example: "A     B" with five spaces gives "A" and " B", and the
                // Trim at drawing removes the leftover space.
                string[] netos = Regex.Split(jnal[ik], "  ");
                List<string> nitosStr = new List<string>();
                foreach (string r in netos)
                {
                    if (!string.IsNullOrEmpty(r))
                        nitosStr.Add(r);
                }
                netos = nitosStr.ToArray();
                // Quotes are stripped from the first two fields. A line with only one field throws
                // on netos[1], and the catch then strips netos[0] alone.
                try
                {
                    netos[0] = netos[0].Replace("\"", "");
                    netos[1] = netos[1].Replace("\"", "");
                }
                catch
                {
                    netos[0] = netos[0].Replace("\"", "");
                }

                // Lines whose first field is that time label are not drawn, but posT has already
                // moved, so each one leaves an empty row.
                if (netos[0] != "ЕСИР време:")
                {
                    if (ik <= 6)
                    {
                        ev.Graphics.DrawString(netos[0].Trim(), drawFont, drawBrush, focusRectangle, stringFormatHeader);
                    }
                    else
                    {
                        try
                        {
                            ev.Graphics.DrawString(netos[0].Trim(), drawFont, drawBrush, focusRectangle, stringFormatLeft);
                            ev.Graphics.DrawString(netos[1].Trim(), drawFont, drawBrush, focusRectangle, stringFormatRight);
                        }
                        catch
                        {
                            ev.Graphics.DrawString(netos[0].Trim(), drawFont, drawBrush, focusRectangle, stringFormatRight);
                        }
                    }



                }
                // i ends on the last header line handled, which is ij-2 when the loop ran.
                i = ik;
            }





            posT += lineSize;
            // If the loop ran, i now points at ij-1, the line just above the articles heading.
            i++;

            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);

            // The articles heading loses its dashes here; it is drawn a few rows below, once i
            // reaches ij.
            jnal[ij] = jnal[ij].Replace("-", "");
            // On 80 paper the divider keeps its dashes and is centered with width 80/2+2 = 42. On
            // other paper mym is 0, and the divider's own dashes are removed before centering to
            // paperSize/2.
            int mym = 2;
            if (myClass.paperSize != 80)
            {
                mym = 0;
                jnal[i] = jnal[i].Replace("-", "");
            }
            // This divider is the only row drawn in the 10-point fontPeople.
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2 + mym, '-'), fontPeople, brushPeople, focusRectangle, stringFormatHeader);
            posT += lineSize;
            i++;

            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // i is now ij, so the dash-free heading is drawn here, followed by line ij+1 on the
            // next row.
            ev.Graphics.DrawString(jnal[i].Trim(), drawFont, drawBrush, focusRectangle, stringFormatLeft);
            posT += lineSize;
            i++;

            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            ev.Graphics.DrawString(jnal[i].Trim(), drawFont, drawBrush, focusRectangle, stringFormatLeft);
            i++;

            // Line ij+2 is the column header row. After the two-space split it must have at least
            // four fields, which are drawn in four columns.
            string[] stari = Regex.Split(jnal[i], "  ");
            List<string> starirta = new List<string>();
            foreach (string r in stari)
            {
                if (!string.IsNullOrEmpty(r))
                    starirta.Add(r);
            }
            stari = starirta.ToArray();

            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // Field 0 sits at the left. Fields 1 and 2 are right-aligned in narrower rectangles,
            // so their right edges fall at 108 and 196 on 80 paper (posL + 103 and posL + 191), or
            // at 88 and 150 otherwise. Field 3 ends at the full stampArea edge.
            ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
            if (myClass.paperSize == 80)
            {
                focusRectangle = new RectangleF(posL, posT, 103, lineSize);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                focusRectangle = new RectangleF(posL, posT, 191, lineSize);
                ev.Graphics.DrawString(stari[2], drawFont, drawBrush, focusRectangle, stringFormatRight);
            } else
            {
                focusRectangle = new RectangleF(posL, posT, 83, lineSize);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                focusRectangle = new RectangleF(posL, posT, 145, lineSize);
                ev.Graphics.DrawString(stari[2], drawFont, drawBrush, focusRectangle, stringFormatRight);
            }
            
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            ev.Graphics.DrawString(stari[3], drawFont, drawBrush, focusRectangle, stringFormatRight);


            // i becomes ij+3, the first item line.
            i++;
            // Each item takes two journal lines, a name line and a number line, hence the step of
            // 2. The loop ends at the first line starting with five dashes, and that line is not
            // drawn here.
            for (int ik = ij + 3; ik < jnal.Count(); ik += 2)
            {
                if (jnal[ik].Substring(0, 5) != "-----")
                {
                    posT += lineSize;
                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    string _nazivart = jnal[ik].Trim();
                    // The name is printed with "/" and the result of myVar.seekJM for that name
                    // appended.
                    _nazivart = _nazivart + "/" + myVar.seekJM(_nazivart);
                    ev.Graphics.DrawString(_nazivart, drawFont, drawBrush, focusRectangle, stringFormatLeft);

                    stari = null;
                    // Unlike the other rows, the number line is split on single spaces, so every
                    // space-separated value becomes its own field. Fields 0 and 1 go to the same
                    // column edges as the header row.
                    stari = Regex.Split(jnal[ik + 1], " ");
                    starirta = new List<string>();
                    foreach (string r in stari)
                    {
                        if (!string.IsNullOrEmpty(r))
                            starirta.Add(r);
                    }
                    stari = starirta.ToArray();

                    posT += lineSize;
                    if (myClass.paperSize == 80)
                    {
                        focusRectangle = new RectangleF(posL, posT, 103, lineSize);
                        ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatRight);
                        focusRectangle = new RectangleF(posL, posT, 191, lineSize);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    } else
                    {
                        focusRectangle = new RectangleF(posL, posT, 83, lineSize);
                        ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatRight);
                        // On narrow paper the quantity column ends at 145, as in the heading row above.
                        focusRectangle = new RectangleF(posL, posT, 145, lineSize);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    }
                    
                    
                    // A number line with only two values throws on stari[2], and the catch leaves
                    // the last column empty for that item.
                    try
                    {
                        focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                        ev.Graphics.DrawString(stari[2], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    }
                    catch
                    {

                    }

                    // i follows the last number line drawn, so after the loop it sits one line
                    // above the dashed divider that stopped it.
                    i = ik + 1;
                }
                else
                {
                    break;
                }

            }

            // subtotal
            posT += lineSize;
            // When at least one item was drawn, this step moves i onto the dashed line that ended
            // the item loop. That line is then redrawn centered with the full paperSize as its
            // width.
            i++;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize, '-'), drawFont, drawBrush, focusRectangle, stringFormatHeader);
            // The lines after the divider are the total rows, read up to the next '=' divider.
            i++;

            for (int ll = i; ll < jnal.Count(); ll++)
            {
                // With tipRacuna 1, only lines starting with that total prefix are drawn as label
                // and value; every other line just sets i. The '=' divider is such an other line,
                // so i lands on it before the break.
                if (tipRacuna == 1)
                {
                    if (jnal[ll].Substring(0, 4) == "Укуп")
                    {
                        posT += lineSize;
                        focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                        stari = Regex.Split(jnal[ll], "  ");
                        starirta = new List<string>();
                        foreach (string r in stari)
                        {
                            if (!string.IsNullOrEmpty(r))
                                starirta.Add(r);
                        }
                        stari = starirta.ToArray();
                        ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    } else
                    {
                        i = ll;
                    }
                    if (jnal[ll].Substring(0, 8) == "========")
                    {
                        break;
                    }
                } else
                {
                    // For any other tipRacuna, every line before the '=' divider is drawn with its
                    // label on the left and its value on the right.
                    if (jnal[ll].Substring(0, 8) != "========")
                    {
                        posT += lineSize;
                        focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                        stari = Regex.Split(jnal[ll], "  ");
                        starirta = new List<string>();
                        foreach (string r in stari)
                        {
                            if (!string.IsNullOrEmpty(r))
                                starirta.Add(r);
                        }
                        stari = starirta.ToArray();
                        ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    }
                    else
                    {
                        // When the '=' divider is reached and tmp_invoiceType is 2, a change row
                        // is added before leaving the loop. The label is drawn first, and the
                        // amount is right-aligned later in the same rectangle.
                        if (tmp_invoiceType == 2)
                        {
                            posT += lineSize;
                            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                            ev.Graphics.DrawString("Повраћај:", drawFont, drawBrush, focusRectangle, stringFormatLeft);

                            double povracaj = 0;
                            // Any exception from opening, querying or reading the database is
                            // swallowed by the empty catch, which leaves the label printed without
                            // an amount.
                            try
                            {
                                double _Cash = 0;
                                double _Card = 0;
                                double _Check = 0;
                                double _Wire_Transfer = 0;
                                double _Voucher = 0;
                                double _Mobile_Money = 0;
                                double _Other = 0;
                                double _ukupno = 0;

                                using (SQLiteConnection conn = new SQLiteConnection(myClass.connStr))
                                {
                                    CultureInfo _culture = new CultureInfo("en-US");
                                    _culture.NumberFormat.NumberDecimalSeparator = ".";

                                    conn.Open();

                                    string query_select = "select * from racuni_view where id = :id limit 1";
                                    SQLiteCommand _command = new SQLiteCommand(query_select, conn);
                                    _command.Parameters.AddWithValue("id", selectDG);
                                    SQLiteDataReader _reader = _command.ExecuteReader();
                                    _reader.Read();

                                    _Cash = myVar.toDouble(_reader["_Cash"].ToString());
                                    _Card = myVar.toDouble(_reader["_Card"].ToString());
                                    _Check = myVar.toDouble(_reader["_Check"].ToString());
                                    _Wire_Transfer = myVar.toDouble(_reader["_Wire_Transfer"].ToString());
                                    _Voucher = myVar.toDouble(_reader["_Voucher"].ToString());
                                    _Mobile_Money = myVar.toDouble(_reader["_Mobile_Money"].ToString());
                                    _Other = myVar.toDouble(_reader["_Other"].ToString());
                                    _ukupno = myVar.toDouble(_reader["ukupno"].ToString());

                                }

                                // When no payment at all was recorded, cash is taken as the whole
                                // total, so the change comes out as 0.
                                if ((_Other + _Mobile_Money + _Voucher + _Check + _Card + _Cash + _Wire_Transfer) == 0) _Cash = _ukupno;
                                // Every payment method counts. Example: cash 1000, card 0, total
                                // 850 gives 150.00 printed with N2 in the current culture.
                                povracaj = (_Cash + _Card + _Check + _Voucher + _Other + _Mobile_Money + _Wire_Transfer) - _ukupno;
                                ev.Graphics.DrawString(povracaj.ToString("N2"), drawFont, drawBrush, focusRectangle, stringFormatRight);
                            }
                            catch
                            {
                            }
                        }
                        // i is left on the '=' divider, which is redrawn right after the loop.
                        i = ll;
                        break;
                    }
                }

            }

            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // The '=' divider is centered with width paperSize/2, which is 40 on 80 paper.
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);

            posT += lineSize;
            i++;

            Font fontGL = new Font("Courier New", 12);
            SolidBrush brushGL = new SolidBrush(Color.Black);

            // The line after the divider is printed large. Its '=' fill is stripped, and
            // myVar.centeredString pads it with spaces to its length plus 4.
            string nazivPartnerGL = jnal[i].Replace("=", "").Trim(); 
            nazivPartnerGL = myVar.centeredString(nazivPartnerGL, nazivPartnerGL.Length + 4, ' ');


            RectangleF FocusRectagleGL = new RectangleF(10, posT, 200, lineSize);
            float G = 80;
            float GLeft = (G / 2);
            SizeF RimeSizeGL = ev.Graphics.MeasureString(nazivPartnerGL, fontGL);
            float XStartNameGL = GLeft - (RimeSizeGL.Width / 2);
            PointF nameP1LocationGL = new PointF(FocusRectagleGL.X, FocusRectagleGL.Y);
            float space = -7;
            float SpaceWidth = ev.Graphics.MeasureString(" ", fontGL).Width;
            // The 12-point text is drawn from point (10, posT) by
            // myVar.DrawStringWithAdjustedSpacing, which is given a spacing value of -7 and the
            // measured width of one space in that font.
            myVar.DrawStringWithAdjustedSpacing(ev.Graphics, nazivPartnerGL, fontGL, drawBrush, nameP1LocationGL, space, SpaceWidth);


            // This row advances 20 units instead of lineSize so the 12-point font fits.
            posT += 20;
            i++;

            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // The next line loses its dashes and is rebuilt with '=' at width paperSize/2.
            jnal[i] = jnal[i].Replace("-", "");
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);
            i++;

            // Rows up to the next dashed line are each split into four fields and drawn in four
            // columns like the item header; on narrow paper the third column ends at 131 here
            // rather than 145. i stops on that dashed line.
            for (int ii = i; ii < jnal.Count(); ii++)
            {
                if (jnal[ii].Substring(0, 5) != "-----")
                {
                    posT += lineSize;
                    stari = null;
                    stari = Regex.Split(jnal[ii], "  ");
                    starirta = new List<string>();
                    foreach (string r in stari)
                    {
                        if (!string.IsNullOrEmpty(r))
                            starirta.Add(r);
                    }
                    stari = starirta.ToArray();

                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                    if (myClass.paperSize == 80)
                    {
                        focusRectangle = new RectangleF(posL, posT, 103, lineSize);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                        focusRectangle = new RectangleF(posL, posT, 191, lineSize);
                        ev.Graphics.DrawString(stari[2], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    } else
                    {
                        focusRectangle = new RectangleF(posL, posT, 83, lineSize);
                        ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
                        focusRectangle = new RectangleF(posL, posT, 131, lineSize);
                        ev.Graphics.DrawString(stari[2], drawFont, drawBrush, focusRectangle, stringFormatRight);
                    }
                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    ev.Graphics.DrawString(stari[3], drawFont, drawBrush, focusRectangle, stringFormatRight);

                }
                else
                {
                    i = ii;
                    break;
                }

            }



            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // That dashed line is drawn centered at the full paperSize width, and one label/value
            // row follows it.
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize, '-'), drawFont, drawBrush, focusRectangle, stringFormatHeader);
            i++;

            stari = null;
            stari = Regex.Split(jnal[i], "  ");
            starirta = new List<string>();
            foreach (string r in stari)
            {
                if (!string.IsNullOrEmpty(r))
                    starirta.Add(r);
            }
            stari = starirta.ToArray();
            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
            ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
            i++;
            posT += lineSize;
            focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
            // An '=' divider follows, then three two-field lines.
            ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);

            stari = null;
            i++;
            stari = Regex.Split(jnal[i], "  ");
            starirta = new List<string>();
            foreach (string r in stari)
            {
                if (!string.IsNullOrEmpty(r))
                    starirta.Add(r);
            }
            stari = starirta.ToArray();

            // On 80 paper each of these three lines fits on one row with its value right-aligned.
            // On narrower paper the label and the value each get their own left-aligned row, so
            // each line uses two rows.
            if (myClass.paperSize == 80)
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
            }
            else
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);

                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatLeft);
            }
                
            stari = null;
            i++;
            stari = Regex.Split(jnal[i], "  ");
            starirta = new List<string>();
            foreach (string r in stari)
            {
                if (!string.IsNullOrEmpty(r))
                    starirta.Add(r);
            }
            stari = starirta.ToArray();
            if (myClass.paperSize == 80)
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
            }
            else
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatLeft);
            }
            
 
            stari = null;
            i++;
            stari = Regex.Split(jnal[i], "  ");
            starirta = new List<string>();
            foreach (string r in stari)
            {
                if (!string.IsNullOrEmpty(r))
                    starirta.Add(r);
            }
            stari = starirta.ToArray();
            if (myClass.paperSize == 80)
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatRight);
            }
            else
            {
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[0], drawFont, drawBrush, focusRectangle, stringFormatLeft);
                posT += lineSize;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                ev.Graphics.DrawString(stari[1], drawFont, drawBrush, focusRectangle, stringFormatLeft);
            }
            
            



            // The QR code encodes verificationUrl with error correction level Q at 20 pixels per
            // module. The resulting bitmap is scaled into a 200 by 200 unit square, which is 2 by
            // 2 inches.
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(verificationUrl, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap imageQR = qrCode.GetGraphic(20);

            // A copy of the bitmap is what gets drawn, and both bitmaps are disposed at the end.
            Image imageQRRotate = (Bitmap)imageQR.Clone();
            posT += lineSize;
            i++;
            
            // On 80 paper the current line is drawn above the code with its '=' fill rebuilt to
            // width 34. The code sits at x 42 like the logo, and the next line is printed 210
            // units lower, after the optional signature block.
            if (myClass.paperSize == 80)
            {
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                jnal[i] = jnal[i].Replace("=", "");
                ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2 -6, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);
                posT += lineSize;
                ev.Graphics.DrawImage(imageQRRotate, 42, posT, 200, 200);

                i++;
                posT += 200 + 10;

                // Only journals carrying the marker text get the signature line, after 30 extra
                // units of space.
                if (isKopija == true)
                {
                    posT += 30;
                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    ev.Graphics.DrawString("Потпис купца ____________________________", drawFont, drawBrush, focusRectangle, stringFormatHeader);
                    posT += lineSize;
                }

                


                // If the journal ends right after the QR code, the index throws and is ignored, so
                // the page prints without a closing line.
                try
                {
                    posT += lineSize;
                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2 - 6, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);
                }
                catch
                {

                }
            }
            else
            {
                if (tipRacuna == 1)
                {
                    // On narrow paper the QR code is drawn at posT too, 4 lower when tipRacuna
                    // is not 1.
                    ev.Graphics.DrawImage(imageQRRotate, 4, posT, 200, 200);
                }
                else
                {
                    ev.Graphics.DrawImage(imageQRRotate, 4, posT + 4, 200, 200);
                }

                
                // On narrow paper this increment passes over the line that 80 paper prints above
                // the code, so that line is not drawn. The two lines after it are printed below
                // the code, 215 units down, and no signature line is added.
                i++;
                posT += 200 + 15;
                focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                jnal[i] = jnal[i].Replace("=", "");
                ev.Graphics.DrawString(myVar.centeredString(jnal[i], myClass.paperSize / 2 - 6, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);

                try
                {
                    posT += lineSize;
                    focusRectangle = new RectangleF(posL, posT, stampArea, lineSize);
                    // ++i reaches the closing line; if the journal has no such line, the index
                    // throws and the catch skips it.
                    ev.Graphics.DrawString(myVar.centeredString(jnal[++i], myClass.paperSize / 2 - 6, '='), drawFont, drawBrush, focusRectangle, stringFormatHeader);
                }
                catch
                {

                }
            }

            // All fonts, brushes, formats and images are released only after the last draw.
            // ev.HasMorePages is never set, so the job ends after this one page however long the
            // journal is.
            drawFont.Dispose(); drawBrush.Dispose(); fontPeople.Dispose(); brushPeople.Dispose(); prviRed.Dispose(); fontGL.Dispose(); brushGL.Dispose(); newImage.Dispose(); strFormat.Dispose(); stringFormatHeader.Dispose(); stringFormatLeft.Dispose(); stringFormatRight.Dispose(); imageQR.Dispose(); imageQRRotate.Dispose(); qrCode.Dispose(); qrCodeData.Dispose(); qrGenerator.Dispose();
        }
    }
}
