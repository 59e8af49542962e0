/*
 * Plain data carriers with no logic. sync_invoice holds one invoice's header, its amounts per
 * payment type, and two nested lists: ItemR for lines and TaxItems for tax rows. sync_pp pairs
 * finger with datum_sinhronizacije. Nothing here validates or computes anything. The header total
 * ukupno is a double, while most line and tax amounts are strings, so callers must parse them
 * before doing arithmetic. Both lists stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices.ComTypes;
using QRCoder;



namespace ixvinix
{
    class sync_invoice
    {
        public string finger { get; set; }
        public int id_racuna { get; set; }
        public Int16 id_magacina { get; set; }
        public Int16 id_kasira { get; set; }
        public string datum { get; set; }
        public string sdcDateTime { get; set; }
        public int invoiceType { get; set; }
        public int make_invoice { get; set; }
        public int transactionType { get; set; }
        public int godina { get; set; }
        public Int16 idPP { get; set; }
        /// <summary>
        /// This double ukupno is separate from the string ukupno on each ItemR, and this class does
        /// not keep the two in step.
        /// </summary>
        public double ukupno { get; set; }
        public string invoiceNumber { get; set; }
        public string referentDocumentNumber { get; set; }
        /// <summary>
        /// The seven payment amounts, _Cash through _Other, are independent doubles, and nothing
        /// here checks that they add up to ukupno.
        /// </summary>
        public Double _Cash { get; set; }
        public Double _Card { get; set; }
        public Double _Check { get; set; }
        public Double _Wire_Transfer { get; set; }
        public Double _Mobile_Money { get; set; }
        public Double _Voucher { get; set; }
        public string Voucher_no { get; set; }
        public Double _Other { get; set; }
        public string prodavac { get; set; }
        public string napomena { get; set; }
        public string InvoiceId { get; set; }
        public List<ItemR> items { get; set; }
        public List<TaxItems> taxItems { get; set; }

        public class TaxItems
        {
            public int categoryType { get; set; }
            public string label { get; set; }
            /// <summary>
            /// amount and rate are strings, so number formatting and culture are left to whoever
            /// fills or reads them.
            /// </summary>
            public string amount { get; set; }
            public string rate { get; set; }
            public string categoryName { get; set; }
        }

        public class ItemR
        {
            public int id_art { get; set; }
            public string sifra { get; set; }
            public string bar_code { get; set; }
            public string naziv { get; set; }
            public string kolicina { get; set; }
            public string jm { get; set; }
            public int id_poreske_stope { get; set; }
            public string vrednost_stope { get; set; }
            public string prodajna_cena { get; set; }
            public string ukupno { get; set; }
            public string vrednost_bez_poreza { get; set; }
            public string vrednost_poreza { get; set; }
            public string sn { get; set; }
            public string oznaka_stope { get; set; }
        }

    }

    class sync_pp
    {
        public string finger { get; set; }
        public string datum_sinhronizacije { get; set; }
    }
}
