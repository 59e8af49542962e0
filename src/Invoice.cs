using System.Collections.Generic;

namespace ixvinix
{
    /// <summary>
    /// Request body of the fiscal service's create-invoice call, serialized with System.Text.Json:
    /// public properties in this order, null values written (the forms strip some of them).
    /// </summary>
    public class Invoice
    {
        public string dateAndTimeOfIssue { get; set; }
        public string cashier { get; set; }
        public string buyerId { get; set; }
        public string buyerCostCenterId { get; set; }
        public int invoiceType { get; set; }
        public int transactionType { get; set; }
        public List<Payment> payment { get; set; }
        public string invoiceNumber { get; set; }
        public string referentDocumentNumber { get; set; }
        public string referentDocumentDT { get; set; }
        public Options options { get; set; }
        public List<Item> items { get; set; }

        public class Item
        {
            public string name { get; set; }
            public string quantity { get; set; }
            public string unitPrice { get; set; }
            public string[] labels { get; set; }
            public string totalAmount { get; set; }
        }

        /// <summary>
        /// paymentType: 0 other, 1 cash, 2 card, 3 check, 4 wire transfer, 5 voucher, 6 mobile money.
        /// </summary>
        public class Payment
        {
            public string Amount { get; set; }
            public int paymentType { get; set; }
        }

        public class Options
        {
            public int OmitQRCodeGen { get; set; }
            public int OmitTextualRepresentation { get; set; }
        }
    }
}
