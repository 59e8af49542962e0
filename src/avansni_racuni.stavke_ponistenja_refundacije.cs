/*
 * Builds the advance-invoice line items for a cancellation refund. It reads the per-method paid
 * amounts of the invoice selected by selectDG and divides their sum by iznos_racuna() to get a
 * scaling ratio. It then deduplicates the table named by serverName and sums its amounts per tax
 * label. Each sum is scaled and rounded, and any rounding remainder goes onto the last group, so
 * the items add up to the paid total. Each group becomes one "Аванс " item.
 */
using ComponentFactory.Krypton.Toolkit;
using Cyrillic.Convert;
using Devart.Data.SQLite;
using System;
using System.Collections.Generic;

namespace ixvinix
{
    public partial class avansni_racuni : KryptonForm
    {
        //invoice item lista refundacija
        private List<Invoice.Item> invoice_itemAvansPonistenjeRefundacije()
        {
            List<Invoice.Item> items = new List<Invoice.Item>();

            //uzimanje varijabli
            //***uzimanje nacinaplacanja sa originalnog racuna
            double _Cash = 0;
            double _Card = 0;
            double _Check = 0;
            double _Wire_Transfer = 0;
            double _Voucher = 0;

            using (SQLiteConnection connection = new SQLiteConnection(myClass.connStr))
            {
                connection.Open();
                string sql = String.Format("select * from racuni where  id = {0}", this.selectDG);
                SQLiteCommand sqlCommand = new SQLiteCommand(sql, connection);
                SQLiteDataReader reader = sqlCommand.ExecuteReader();

                reader.Read();

                _Cash = myVar.toDouble(reader["_Cash"].ToString());
                _Card = myVar.toDouble(reader["_Card"].ToString());
                _Check = myVar.toDouble(reader["_Check"].ToString());
                _Wire_Transfer = myVar.toDouble(reader["_Wire_Transfer"].ToString());
                _Voucher = myVar.toDouble(reader["_Voucher"].ToString());

                reader.Close();
                connection.Close();
            }


            double totalPaied = _Cash + _Card + _Check + _Wire_Transfer + _Voucher;

            // Ratio of paid amount to invoice amount. For example, 600 paid on a 1200 invoice
            // gives 0.5, which halves every tax group below.
            double multiplayer = totalPaied / iznos_racuna();

            //refundacija
            List<double> ukupnoam = new List<double>();
            List<string> item_add = new List < string>();
            double new_ukupnoSaPdv = 0;
            double ne_uracumove_stope = 0;



            using (SQLiteConnection connection = new SQLiteConnection(myClass.connStr))
            {
                // The DELETE runs first in the same command. It removes every row that has a later
                // row with the same sifra, keeping the highest id per sifra. The SELECT then sums
                // ukupno_sa_popustom per oznaka_stope, ordered by porezProc.
                string sqlRefund = "DELETE FROM '" + serverName + "' WHERE id IN (SELECT t1.id FROM '" + serverName + "' t1 JOIN '" + serverName + "' t2 " +
                 " ON t1.sifra = t2.sifra " +
                 " AND t1.id < t2.id); " +
                 "select sum(ukupno_sa_popustom) as ukupno , porezProc, porez, oznaka_stope, jm from '" + serverName + "'" +
                 " GROUP BY oznaka_stope ORDER BY porezProc;";

                connection.Open();
                SQLiteCommand sqlCommand = new SQLiteCommand(sqlRefund, connection);
                SQLiteDataReader reader = sqlCommand.ExecuteReader();


                while (reader.Read())
                {

                    string oznaka = reader["oznaka_stope"].ToString().ToUpper();

                    // The group total is scaled by the paid ratio, so a partial payment produces
                    // proportionally smaller items.
                    double iznos = myVar.toDouble(reader["ukupno"].ToString()) * multiplayer;//osnovice


                    double iznosZaokruzen = Math.Round(iznos, 2);
                    ukupnoam.Add(iznosZaokruzen);
                    item_add.Add(oznaka);

                    new_ukupnoSaPdv += iznosZaokruzen;


                }


                // Remainder left by rounding each group separately. For example, 100 paid over
                // three groups of 33.33 gives 0.01, so the last group becomes 33.34.
                ne_uracumove_stope = Math.Round((totalPaied - new_ukupnoSaPdv), 2);
              
                if (ne_uracumove_stope < 0)
                {
                    ukupnoam[ukupnoam.Count - 1] += ne_uracumove_stope;
                }else if (ne_uracumove_stope > 0)
                {
                    ukupnoam[ukupnoam.Count - 1] += ne_uracumove_stope;
                }


                //avnasni racun
                for (int i = 0; i < ukupnoam.Count; i++)
                {
                    double iznos = ukupnoam[i];
                    string oznaka = item_add[i];

                    string name_avans = "Аванс ";

                    if (myClass.production == 1)
                    {
                        // When production is 1, the tax label is converted to Serbian Cyrillic.
                        oznaka = oznaka.ToSerbianCyrilic();

                    }

                    {
                        // Quantity is 1, so unitPrice equals totalAmount. Invariant culture keeps
                        // a dot as the decimal separator whatever the machine locale.
                        items.Add(new Invoice.Item
                        {
                            name = name_avans,
                            quantity = "1",
                            labels = new string[] { oznaka },
                            unitPrice = iznos.ToString(System.Globalization.CultureInfo.InvariantCulture),
                            totalAmount = iznos.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        });
                    }


                }


                reader.Close();
                connection.Close();
            }

            return items;
        }
    }
}
