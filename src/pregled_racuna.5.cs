using System;

namespace ixvinix
{
    public partial class pregled_racuna
    {
        private long rewrite_invoice(int invoiceType = 2, int transactionType = 0) { throw new NotImplementedException(); }
    }
}
