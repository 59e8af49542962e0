using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace ixvinix
{
    /// <summary>
    /// State of this running program: store, logged-in cashier, sync marks and the checks the
    /// start and the sync loop make.
    /// </summary>
    public static class Session
    {
        public static string id_mag { get; set; } = "";
        public static int id_kasira { get; set; }
        public static bool is_manager { get; set; }
        /// <summary>
        /// Seconds between background sync passes, from system_table.
        /// </summary>
        public static short sync_period { get; set; } = 180;
        public static string last_sync_art { get; set; } = "1917-01-01 10:10:10";
        public static string last_sync_art_q { get; set; } = "1917-01-01 10:10:10";
        public static string last_sync_pp { get; set; } = "1917-01-01 10:10:10";
        public static string last_sync_kasiri { get; set; } = "1917-01-01 10:10:10";

        /// <summary>
        /// Whether the back-office server answers; any HTTP answer counts.
        /// </summary>
        public static bool check_net_connect
        {
            get
            {
                try
                {
                    var req = WebRequest.Create(myClass.server_address + "/");
                    req.Timeout = 3000;
                    using (req.GetResponse()) return true;
                }
                catch (WebException ex)
                {
                    return ex.Response != null;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads the configuration again and tells whether the addresses and the printer are set.
        /// </summary>
        public static bool proveriKonfiguraciju
        {
            get
            {
                myClass.ucitajPodesavanja();
                return !string.IsNullOrEmpty(myClass.server_address) && !string.IsNullOrEmpty(myClass.path_api)
                    && !string.IsNullOrEmpty(myClass.PrinterName) && id_mag.Length > 0;
            }
        }
    }

    /// <summary>
    /// This installation's serial number: a hash of the machine name and its MAC addresses,
    /// shown as XXXX-XXXX-XXXX-XXXX-XXXX.
    /// </summary>
    public class FingerPrint
    {
        static string value;

        public static string Value()
        {
            if (value == null)
            {
                string izvor = Environment.MachineName + string.Join("", NetworkInterface.GetAllNetworkInterfaces()
                    .Select(n => n.GetPhysicalAddress().ToString()).Where(m => m.Length > 0 && m.Trim('0').Length > 0).OrderBy(m => m));
                string hex;
                using (var md5 = MD5.Create())
                    hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(izvor))).Replace("-", "");
                value = string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 4, 4)));
            }
            return value;
        }
    }
}
