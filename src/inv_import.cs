/*
 * Holds one invoice's header values, its line items and its tax entries as plain settable
 * properties; nothing here computes or validates them.
 */
namespace ixvinix
{
    class inv_import
    {
        public string InvoiceNumber { get; set; }
        public string TIN { get; set; }
        public string RequestedBy { get; set; }
        public string DateAndTimeOfPos { get; set; }
        public string Cashier { get; set; }
        /// <summary>
        /// Typed as object, these three accept any value, null included, so readers must cast
        /// before use.
        /// </summary>
        public object BuyerTin { get; set; }
        public object BuyersCostCenter { get; set; }
        public object PosInvoiceNumber { get; set; }
        public string PaymentMethod { get; set; }
        public string SDCTime_ServerTimeZone { get; set; }
        public string InvoiceCounter { get; set; }
        public string SignedBy { get; set; }
        /// <summary>
        /// Double, so large totals keep their cents.
        /// </summary>
        public double TotalAmount { get; set; }
        public string TransactionType { get; set; }
        public string InvoiceType { get; set; }
        /// <summary>
        /// Both arrays stay null until assigned, and nothing checks that item totals add up to
        /// TotalAmount.
        /// </summary>
        public Item[] Items { get; set; }
        public Taxitem[] TaxItems { get; set; }

        public class Item
        {
            public string GTIN { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Quantity is float while prices are double, so any product of the two is computed in
            /// double.
            /// </summary>
            public float Quantity { get; set; }
            public string[] Labels { get; set; }
            public double UnitPrice { get; set; }
            public double TotalAmount { get; set; }
        }

        public class Taxitem
        {
            public string Label { get; set; }
            public double Amount { get; set; }
            public float Rate { get; set; }
            public string CategoryName { get; set; }
        }
    }
}
