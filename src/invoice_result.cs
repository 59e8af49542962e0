/*
 * Wraps a string-array Response; root parses the static json field into a nested RootObject on
 * every read.
 */
using Newtonsoft.Json;

namespace ixvinix
{
    class invoice_result
    {
        public string[] Response { get; set; }
        static string json;
        RootObject root => JsonConvert.DeserializeObject<RootObject>(json);

        public class RootObject
        {
            public invoice_result Response { get; set; }
        }
    }
}
