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
            List<Invoice.Item> list1 = new List<Invoice.Item>();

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
                string sqbb = String.Format("select * from racuni where  id = {0}", this.selectDG);
                SQLiteCommand sqlCommand = new SQLiteCommand(sqbb, connection);
                SQLiteDataReader readerb = sqlCommand.ExecuteReader();

                readerb.Read();

                _Cash = myVar.toDouble(readerb["_Cash"].ToString());
                _Card = myVar.toDouble(readerb["_Card"].ToString());
                _Check = myVar.toDouble(readerb["_Check"].ToString());
                _Wire_Transfer = myVar.toDouble(readerb["_Wire_Transfer"].ToString());
                _Voucher = myVar.toDouble(readerb["_Voucher"].ToString());

                readerb.Close();
                connection.Close();
            }


            // The total paid across all payment methods is the amount to spread across the
            // tax-rate groups.
            double totalPaied = _Cash + _Card + _Check + _Wire_Transfer + _Voucher;

            // Scales each group's total to the share that was actually paid. Example: 60 paid on a
            // 100 invoice gives 0.6, so a 50 group becomes 30.
            double multiplayer = totalPaied / iznos_racuna();

            //ukupan iznos koji se dijeli
            //ukupan iznos za dijeljenje
            double ukuPno_ad  = totalPaied;

            //refundacija
            List<double> ukupnoam = new List<double>();
            List<string> item_add = new List < string>();
            double new_ukupnoSaPdv = 0;
            double ne_uracumove_stope = 0;



            using (SQLiteConnection connection = new SQLiteConnection(myClass.connStr))
            {
                // Duplicate rows with the same sifra are deleted first, keeping the highest id, so
                // that no item is summed twice. The sums are then grouped per rate label, ordered
                // by porezProc, so the last line belongs to the highest rate.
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

                    string a1 = reader["oznaka_stope"].ToString().ToUpper();

                    double f1 = myVar.toDouble(reader["ukupno"].ToString()) * multiplayer;//osnovice


                    double f2 = Math.Round(f1, 2);
                    ukupnoam.Add(f2);
                    item_add.Add(a1);

                    new_ukupnoSaPdv += f2;


                }


                // Whatever the rounded group shares fail to reach of the amount paid, or overshoot
                // it, goes onto the last tax-rate group. The lines then add up to exactly what was
                // paid. Example: 100 paid over three equal groups gives 33.33 each, 99.99 in
                // total, so the last line becomes 33.34.
                ne_uracumove_stope = Math.Round((ukuPno_ad - new_ukupnoSaPdv), 2);
              
                // The difference goes onto the last group whether it is negative or positive. This
                // assumes at least one group was read, because an empty list has no last element
                // to index.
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
                    double u1 = ukupnoam[i];
                    string uji = item_add[i];

                    string name_avans = "Аванс ";

                    if (myClass.production == 1)
                    {
                        // Only production gets the rate label converted to Cyrillic.
                        uji = uji.ToSerbianCyrilic();

                    }

                    {
                        list1.Add(new Invoice.Item
                        {
                            name = name_avans,
                            quantity = "1",
                            labels = new string[] { uji },
                            unitPrice = u1.ToString(System.Globalization.CultureInfo.InvariantCulture),
                            totalAmount = u1.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        });
                    }


                }


                reader.Close();
                connection.Close();
            }

            return list1;
        }
    }
}
