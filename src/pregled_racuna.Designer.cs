namespace ixvinix
{
    partial class pregled_racuna
    {
        private void InitializeComponent() { throw new System.NotImplementedException(); }
    }
}
