// Stand-in for the three services ixvinix talks to and that cannot be had here: the back-office
// server (myClass.server_address), the fiscal signing service (myClass.path_api, V-SDC/L-PFR style)
// and the e-invoice service (SEF). One HttpListener on 127.0.0.1 does the real work on its own data:
//   data.json  (read only) shop header, PIN, tax rates, articles, quantities, cashiers, customers,
//              agreed prices, each row with its change time "yyyy-MM-dd HH:mm:ss";
//   state.json (written)   receipts and daily reports received, fiscal counters and signed
//              invoices, stored e-invoices; a restart keeps them.
// Usage: mono ixvinix.server.exe [prefix=http://127.0.0.1:8088/] [data=<exe dir>/data.json] [state=state.json]
// Back office:  GET /responseArt/{id_mag}/{since}/{finger}, /responseErasedArt/{id_mag}/{finger},
//   /responseCol/{id_mag}/{since}/{finger}, /responseKasiri/{id_mag}/{finger}, /response_vta/{finger},
//   /responsePP/{since}/{finger}, /responsePPPrice/{since}/{finger}, /responsePPPriceDeleted/{since}/{finger};
//   POST /addInvoice (receipts and daily reports).
// Fiscal:       POST /api/v3/invoices, POST /api/v3/pin.
// E-invoice:    POST /api/publicApi/sales-invoice/ubl.
// GET / answers "ok" (the client's connection check). Anything else: 404, logged to the console.
// Tests start it in-process with Program.Start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8088/";
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            string state = args.Length > 2 ? args[2] : "state.json";
            using (Start(prefix, data, state))
            {
                Console.WriteLine("ixvinix stand-in server listening on " + prefix);
                new ManualResetEvent(false).WaitOne();
            }
        }

        /// <summary>Starts the server; disposing the result stops it.</summary>
        public static IDisposable Start(string prefix, string dataFile, string stateFile)
        {
            return new Server(prefix, dataFile, stateFile);
        }
    }

    class BadRequest : Exception { public BadRequest(string m) : base(m) { } }

    partial class Server : IDisposable
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly JsonSerializerSettings NoDates = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl, stateFile;
        readonly JObject data, state;

        public Server(string prefix, string dataFile, string stateFile)
        {
            baseUrl = prefix.TrimEnd('/');
            this.stateFile = stateFile;
            data = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(dataFile), NoDates);
            state = File.Exists(stateFile) ? JsonConvert.DeserializeObject<JObject>(File.ReadAllText(stateFile), NoDates) : new JObject();
            foreach (string k in new[] { "invoices", "fiscal", "einvoices" })
                if (state[k] == null) state[k] = new JArray();
            if (state["counters"] == null) state["counters"] = new JObject();
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose() { try { listener.Close(); } catch { } }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                try { Handle(ctx); }
                catch (BadRequest e) { Send(ctx, 400, new JObject { [ctx.Request.RawUrl.Contains("publicApi") ? "Message" : "message"] = e.Message }); }
                catch (Exception e) { Console.WriteLine(e); try { Send(ctx, 500, new JObject { ["message"] = e.Message }); } catch { } }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl, method = ctx.Request.HttpMethod;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            string[] s = path.TrimStart('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string body = method == "POST" ? new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd() : null;
            string route = method + " " + s[0] + "/" + s.Length;
            switch (route)
            {
                case "GET /1": SendText(ctx, 200, "text/plain", "ok"); return;
                case "GET responseArt/4": Send(ctx, 200, Articles(s[1], Since(s[2]))); return;
                case "GET responseErasedArt/3": Send(ctx, 200, List(Rows("erasedArticles"), "id_art")); return;
                case "GET responseCol/4": Send(ctx, 200, Quantities(s[1], Since(s[2]))); return;
                case "GET responseKasiri/3":
                    Send(ctx, 200, List(Rows("cashiers").Where(r => (string)r["id_mag"] == s[1]),
                        "id_kasira", "ime_kasira", "korisnicko_ime", "password", "token_id", "kasir", "manager", "dozvoljen_kasir"));
                    return;
                case "GET response_vta/2": Send(ctx, 200, List(Rows("taxRates"), "id_stope", "procenat_stope", "ime_stope")); return;
                case "GET responsePP/3": Send(ctx, 200, Customers(Since(s[1]))); return;
                case "GET responsePPPrice/3": Send(ctx, 200, List(Changed("agreedPrices", Since(s[1])), "id_art", "id_pp", "cena")); return;
                case "GET responsePPPriceDeleted/3": Send(ctx, 200, List(Changed("deletedAgreedPrices", Since(s[1])), "id_art", "id_pp")); return;
                case "POST addInvoice/1": Send(ctx, 200, AddInvoice(body)); return;
                case "POST api/3" when s[1] == "v3" && s[2] == "invoices": Send(ctx, 200, Sign(body)); return;
                case "POST api/3" when s[1] == "v3" && s[2] == "pin":
                    Send(ctx, 200, body.Trim().Trim('"') == (string)data["pin"] ? "0100" : "2400");
                    return;
                case "POST api/4" when s[1] == "publicApi" && s[2] == "sales-invoice" && s[3] == "ubl": Send(ctx, 200, EInvoice(body)); return;
            }
            Console.WriteLine("{0:HH:mm:ss} {1} {2} -> 404 (no such route)", DateTime.Now, method, Uri.UnescapeDataString(path));
            SendText(ctx, 404, "text/plain", "not found");
        }

        // ---- back office ----

        IEnumerable<JObject> Rows(string table) => (data[table] as JArray ?? new JArray()).Cast<JObject>();

        IEnumerable<JObject> Changed(string table, DateTime since) => Rows(table).Where(r => Time((string)r["changed"]) > since);

        static DateTime Since(string s) => Time(s);

        static DateTime Time(string s)
        {
            DateTime d;
            return DateTime.TryParseExact(s, "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        static JObject List(IEnumerable<JObject> rows, params string[] keys) =>
            new JObject { ["data"] = new JArray(rows.Select(r => new JObject(keys.Select(k => new JProperty(k, r[k]))))) };

        JObject Rate(JToken idOrLabel) =>
            Rows("taxRates").FirstOrDefault(r => (string)r["id_stope"] == (string)idOrLabel || (string)r["ime_stope"] == (string)idOrLabel);

        // Articles changed since the date; rate and label come from taxRates, stanje from the
        // store's quantities.
        JObject Articles(string idMag, DateTime since)
        {
            var rows = Changed("articles", since).Select(a =>
            {
                JObject rate = Rate(a["id_p_stope"]);
                JObject qty = Rows("quantities").FirstOrDefault(x => (string)x["id_mag"] == idMag && (string)x["id_art"] == (string)a["id_art"]);
                var o = new JObject(new[] { "id_art", "sifra", "barcode", "naziv_artikla", "dopunski_naziv", "jm", "naziv_podgrupe",
                                            "naziv_grupe", "cena", "id_p_stope" }.Select(k => new JProperty(k, a[k])));
                o["procenat_stope"] = rate?["procenat_stope"];
                o["roba"] = a["roba"];
                o["nazivStope"] = rate?["ime_stope"];
                o["stanje"] = qty?["stanje"] ?? 0;
                return o;
            });
            return new JObject { ["data"] = new JArray(rows) };
        }

        // The store's quantities changed since the date, as one JSON entry in a zip, with the MD5
        // of the zip bytes.
        JObject Quantities(string idMag, DateTime since)
        {
            var list = List(Changed("quantities", since).Where(r => (string)r["id_mag"] == idMag), "id_art", "stanje");
            var content = new JObject { ["data"] = new JObject { ["original"] = list["data"] } };
            byte[] zip;
            using (var ms = new MemoryStream())
            {
                using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var w = new StreamWriter(archive.CreateEntry("kolicine.json").Open(), new UTF8Encoding(false)))
                    w.Write(content.ToString(Formatting.None));
                zip = ms.ToArray();
            }
            using (var md5 = MD5.Create())
                return new JObject
                {
                    ["zip_data"] = Convert.ToBase64String(zip),
                    ["checksum"] = string.Concat(md5.ComputeHash(zip).Select(b => b.ToString("x2")))
                };
        }

        // Customers changed since the date. Each data[] element has exactly:
        //   id_pp (number, <= 32767), naziv_pp, pib, mb, adresa, mesto (strings),
        //   changed (string "yyyy-MM-dd HH:mm:ss", the row's change time on the server).
        JObject Customers(DateTime since) => List(Changed("customers", since), "id_pp", "naziv_pp", "pib", "mb", "adresa", "mesto", "changed");

        // Receipts (id_racuna, items...) and daily reports (opisKnjizenja, zaduzenje...) share this
        // URL. The client's Regex.Unescape can break the JSON, so keys are read from the raw text
        // and the body is kept parsed when it parses, raw otherwise.
        JObject AddInvoice(string body)
        {
            string kind = Field(body, "id_racuna") != null ? "racun" : Field(body, "opisKnjizenja") != null || Field(body, "zaduzenje") != null ? "dnevni" : "ostalo";
            string key = kind == "racun" ? Field(body, "id_racuna")
                : kind == "dnevni" ? string.Join("|", new[] { "id_magacina", "id_kasira", "datum", "datumKnjizenja", "opisKnjizenja" }.Select(k => Field(body, k)))
                : string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(body)).Select(b => b.ToString("x2")));
            key = Field(body, "finger") + "|" + kind + "|" + key;
            var invoices = (JArray)state["invoices"];
            if (invoices.Any(i => (string)i["key"] == key))
                Console.WriteLine("  already stored: " + key);
            else
            {
                JToken parsed;
                try { parsed = JsonConvert.DeserializeObject<JToken>(body, NoDates); } catch { parsed = body; }
                invoices.Add(new JObject { ["key"] = key, ["kind"] = kind, ["received"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["body"] = parsed });
                Save();
                Console.WriteLine("  stored: " + key);
            }
            return new JObject { ["result"] = "0100" };
        }

        static string Field(string body, string name)
        {
            var m = Regex.Match(body ?? "", "\"" + name + "\"\\s*:\\s*(?:\"([^\"]*)\"|([^,}\\]\\s]+))", RegexOptions.IgnoreCase);
            return m.Success ? (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : null;
        }

        // ---- common ----

        void Save() => File.WriteAllText(stateFile, state.ToString(Formatting.Indented));

        static void Send(HttpListenerContext ctx, int status, JToken json) =>
            SendText(ctx, status, "application/json; charset=utf-8",
                JsonConvert.SerializeObject(json, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

        static void SendText(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
    }
}
