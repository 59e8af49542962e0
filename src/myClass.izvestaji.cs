using System;

namespace ixvinix
{
    public partial class myClass
    {
        public void presek_stanja() { throw new NotImplementedException(); }
        public void dnevni_promet() { throw new NotImplementedException(); }
        public void napravi_otpremnicu(string idRacuna) { throw new NotImplementedException(); }
        public int isGoods(string sifra) { throw new NotImplementedException(); }
    }
}
