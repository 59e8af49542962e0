using System;
using ComponentFactory.Krypton.Toolkit;

namespace ixvinix
{
    public partial class racuniFrm : KryptonForm
    {
        public racuniFrm() { throw new NotImplementedException(); }
    }
}
