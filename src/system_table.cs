/*
 * Settings form. On construction it fills the naziv, PIB, MB and sync-period boxes from the first
 * row of the local SQLite system_table, then lists the installed printers in printerBox.
 * strArraylist is kept index-parallel to printerBox.Items, so an item's index finds its key,
 * either a printer name or a pp ID. Five helper lookups each fetch one column of the first artikli
 * row whose name starts with the given text. button1 walks racuni in id order and logs wherever
 * the number cut from invoiceNumber breaks the running count.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Devart.Data.SQLite;
using System.Timers;
using Newtonsoft.Json;
using System.Net.Http;

namespace ixvinix
{
    public partial class system_table : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        myClass myVar = new myClass();
        my_e_invoice myEI = new my_e_invoice();
        /// <summary>
        /// Slot i holds the key for printerBox item i. Both the constructor and napuni_pp_box fill
        /// it, with room for 99999 entries.
        /// </summary>
        string[] strArraylist = new string[99999];
 
        /// <summary>
        /// Starts at 0. napuni_pp_box selects the pp row whose trimmed first column converts to
        /// this value, setting both SelectedItem and SelectedText.
        /// </summary>
        private int _id_pp = 0;

        public system_table()
        {
            InitializeComponent();
         

            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from system_table ";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);

                // Only one row is read, and Read's result is not checked, so the form expects
                // system_table to hold at least one row; any extra rows are ignored.
                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                nazivBox.Text = rdr["naziv"].ToString();
                pibBox.Text = rdr["pib"].ToString();
                mbBox.Text = rdr["mb"].ToString();
                syncPeriod.Text = rdr["sync_period"].ToString();
              
                rdr.Close();

            }
            // The counter starts at 0 so that each printer name lands in strArraylist at the same
            // index as its combo item.
            int i = 0;

            foreach (String printer in PrinterSettings.InstalledPrinters)
            {

                strArraylist[i++] = printer;
                printerBox.Items.Add(printer);
            }

           

        }

        void napuni_pp_box()
        {
      

            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();

                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM pp  order by naziv_pp", con);

                SQLiteDataReader rdr = cmd.ExecuteReader();

                // Clearing the items and text replaces the printer list with pp entries.
                // strArraylist is rewritten from slot 0, but slots past the last pp row keep their
                // earlier values.
                printerBox.Items.Clear();
                printerBox.ResetText();

                string PP_ID;
                string PP_Naziv;
                int i = 0;
                while (rdr.Read())
                {
                    PP_ID = rdr.GetString(0).Trim();
                    PP_Naziv = rdr["naziv_pp"].ToString() + " PIB: " + rdr["pib"].ToString() + " MB: " + rdr["mb"].ToString();
                   

                    strArraylist[i++] = PP_ID;
                    printerBox.Items.Add(PP_Naziv);

                    if (myVar.toInt32(PP_ID) == _id_pp)
                    {
                        printerBox.SelectedItem = PP_Naziv;
                        printerBox.SelectedText = PP_Naziv;
                    }
                }

                rdr.Close();
                con.Close();              

            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
        }

    
        /// <summary>
        /// nadjiSifru, nadjiID, idPStope, nazivPStope and procStope share one query. The parameter
        /// gets a trailing %, so naziv matches as a prefix ("Ab" becomes "Ab%" and matches "Abc"),
        /// and limit 1 keeps only the first hit. Read's result is not checked, so a match is
        /// expected.
        /// </summary>
        private string nadjiSifru(string naziv)
        {
            string sifra = "";


            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from artikli where naziv_artikla like :naziv limit 1";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                cmd.Parameters.AddWithValue("naziv", naziv + "%");

                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                sifra = rdr["sifra"].ToString();
                rdr.Close();

            }
            return sifra;
        }

        private string nadjiID(string naziv)
        {
            string id_art = "";


            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from artikli where naziv_artikla like :naziv limit 1";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                cmd.Parameters.AddWithValue("naziv", naziv + "%");

                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                id_art = rdr["id_art"].ToString();
                rdr.Close();

            }
            return id_art;
        }
        private string idPStope(string naziv)
        {
            string i = "";


            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from artikli where naziv_artikla like :naziv limit 1";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                cmd.Parameters.AddWithValue("naziv", naziv + "%");

                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                i = rdr["id_p_stope"].ToString();
                rdr.Close();

            }
            return i;
        }

        private string nazivPStope(string naziv)
        {
            string i = "";


            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from artikli where naziv_artikla like :naziv limit 1";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                cmd.Parameters.AddWithValue("naziv", naziv + "%");

                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                i = rdr["nazivStope"].ToString();
                rdr.Close();

            }
            return i;
        }

        private string procStope(string naziv)
        {
            string i = "";


            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from artikli where naziv_artikla like :naziv limit 1";

                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                cmd.Parameters.AddWithValue("naziv", naziv + "%");

                SQLiteDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                i = rdr["procenat_stope"].ToString();
                rdr.Close();

            }
            return i;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            using (SQLiteConnection con = new SQLiteConnection(myClass.connStr))
            {
                con.Open();
                string stm = "select * from racuni order by id ";
                SQLiteCommand cmd = new SQLiteCommand(stm, con);
                SQLiteDataReader rdr = cmd.ExecuteReader();


                int cnt = 0;
                while (rdr.Read())
                {

                    cnt++;
                    // Everything after the first 18 characters is taken as the sequence number, so
                    // each invoiceNumber must be at least 18 characters long.
                    string inv = rdr["invoiceNumber"].ToString().Substring(18);
                    xxx.Text = inv;
                    // Update repaints the label immediately. The loop runs on the UI thread, so
                    // without this only the final value would appear.
                    xxx.Update();
                    // On a mismatch the count is reset to the number just read, so a single gap is
                    // logged once instead of on every later row. Example: numbers 1, 2, 4, 5 give
                    // cnt 3 at the third row, which logs "racun broj 4 rb 3" and sets cnt to 4; 5
                    // then matches.
                    if (myVar.toInt(inv) != cnt)
                    {
                        myVar.LogFailure(String.Format("racun broj {0} rb {1}", inv,cnt));
                        cnt = myVar.toInt(inv);
                    }
                    
                    

                }
                MessageBox.Show("down");
                rdr.Close();
            }
        }
    }
}
