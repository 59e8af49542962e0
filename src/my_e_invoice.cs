using System;

namespace ixvinix
{
    public class my_e_invoice
    {
        public string myEIinvoice(long idRacuna) { throw new NotImplementedException(); }
    }
}
