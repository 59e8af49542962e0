/*
 * Plain data carrier that pairs two strings, invoice and ver_url, with no behavior.
 */
namespace ixvinix
{
    class _invoice
    {
        public string invoice { get; set; }
        public string ver_url { get; set; }
    }
    
 }
