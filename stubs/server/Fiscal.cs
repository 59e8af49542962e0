// Stand-in for the fiscal signing service (V-SDC/L-PFR invoices: totals, tax per label, counters,
// the 40-column journal ixvinix prints line by line) and the e-invoice service (SEF UBL upload).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    partial class Server
    {
        /// <summary>
        /// Sign reads the request loosely through Get, Str and Num and turns its items into lines.
        /// It groups the lines by tax label, rates each group from taxRates and takes the tax out
        /// of the gross sum. It then raises the overall and per-type counters in the shared state
        /// and lays out the 40-column journal with Center and LV. Last, it records the invoice and
        /// writes the state file through Save. EInvoice needs a UBL Invoice with ID, issue date,
        /// both parties, buyer PIB, lines and PayableAmount, and its amounts must agree within 0.01
        /// before it is stored under the next number. Every BadRequest is thrown before either
        /// method changes the state.
        /// </summary>
        const int W = 40;
        static readonly NumberFormatInfo Sr = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
        static readonly string[] Types = { "ПРОМЕТ", "ПРЕДРАЧУН", "КОПИЈА", "ОБУКА", "АВАНС" };
        static readonly string[] Transactions = { "ПРОДАЈА", "РЕФУНДАЦИЈА" };
        static readonly string[] PaymentNames = { "Друго безготовинско плаћање:", "Готовина:", "Платна картица:", "Чек:",
                                                  "Пренос на рачун:", "Ваучер:", "Инстант плаћање:" };

        // Lenient reading: keys in any case, numbers as numbers or strings with '.' or ','.
        static JToken Get(JToken o, string key) =>
            (o as JObject)?.Properties().FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase))?.Value;

        static string Str(JToken t) =>
            t == null || t.Type == JTokenType.Null ? null : t is JValue v ? Convert.ToString(v.Value, Inv) : t.ToString(Formatting.None);

        static decimal Num(JToken t)
        {
            decimal d;
            return decimal.TryParse(Str(t)?.Trim().Replace(',', '.'), NumberStyles.Float, Inv, out d) ? d : 0;
        }

        // Latin labels (the client sends "A" outside production) are read as their Cyrillic letters.
        static string Label(JToken labels)
        {
            string l = Str(labels is JArray a ? a.FirstOrDefault() : labels)?.Trim().ToUpperInvariant() ?? "";
            int i = "ABVGDĐEŽZIJKLMNOPRST".IndexOf(l);
            return l.Length == 1 && i >= 0 ? "АБВГДЂЕЖЗИЈКЛМНОПРСТ"[i].ToString() : l;
        }

        static string Money(decimal d) => d.ToString("#,##0.00", Sr);

        static string Center(string s, char fill = ' ')
        {
            string r = new string(fill, Math.Max(0, (W - s.Length) / 2)) + s;
            return fill == ' ' ? r : r.PadRight(W, fill);
        }

        // Label on the left, value on the right, always at least two spaces apart.
        static string LV(string label, string value) => label + ("  " + value).PadLeft(W - label.Length);

        static string Clock(string s)
        {
            DateTimeOffset d;
            return DateTimeOffset.TryParse(s, Inv, DateTimeStyles.None, out d) ? d.DateTime.ToString("dd.MM.yyyy. HH:mm:ss", Inv) : s;
        }

        // The business name on two centred lines, the first as long as fits without ending on a
        // one-letter word (the journal needs six shop lines). The name must have at least two words.
        static string[] NameLines(string name)
        {
            string[] w = name.Split(' ');
            int k = 1;
            for (int n = 1; n < w.Length && string.Join(" ", w, 0, n).Length <= W; n++)
                if (w[n - 1].Length > 1) k = n;
            return new[] { string.Join(" ", w, 0, k), string.Join(" ", w, k, w.Length - k) };
        }

        class Line { public string Name, Label; public decimal Qty, Price, Total; }

        JObject Sign(string body)
        {
            JObject req;
            try { req = JsonConvert.DeserializeObject<JObject>(body, NoDates); } catch (Exception e) { throw new BadRequest("Invalid JSON: " + e.Message); }
            if (req == null) throw new BadRequest("Empty request");
            int type = (int)Num(Get(req, "invoiceType")), tx = (int)Num(Get(req, "transactionType"));
            if (type < 0 || type >= Types.Length || tx < 0 || tx > 1) throw new BadRequest("Unknown invoiceType or transactionType");
            var lines = (Get(req, "items") as JArray ?? new JArray()).Select(i => new Line
            {
                Name = (Str(Get(i, "name")) ?? "").Replace("\r", " ").Replace("\n", " ").Trim(),
                Label = Label(Get(i, "labels")),
                Qty = Num(Get(i, "quantity")),
                Price = Num(Get(i, "unitPrice")),
                Total = Get(i, "totalAmount") != null ? Num(Get(i, "totalAmount")) : Math.Round(Num(Get(i, "quantity")) * Num(Get(i, "unitPrice")), 2)
            }).ToList();
            if (lines.Count == 0) throw new BadRequest("No items");
            var bad = lines.FirstOrDefault(l => Rate(l.Label) == null);
            if (bad != null) throw new BadRequest("Unknown tax label '" + bad.Label + "' for item " + bad.Name);
            decimal total = lines.Sum(l => l.Total);
            var taxes = lines.GroupBy(l => l.Label).Select(g =>
            {
                JObject r = Rate(g.Key);
                decimal rate = Num(r["procenat_stope"]);
                return new { Label = g.Key, Rate = rate, Name = (string)r["categoryName"], Type = (int)Num(r["categoryType"]),
                             Amount = Math.Round(g.Sum(l => l.Total) * rate / (100 + rate), 2) };
            }).ToList();
            var payments = (Get(req, "payment") as JArray ?? new JArray())
                .Select(p => new { Type = (int)Num(Get(p, "paymentType")), Amount = Num(Get(p, "amount")) }).Where(p => p.Amount != 0).ToList();

            // Counters: one overall, one per invoice type and transaction type.
            var counters = (JObject)state["counters"];
            int totalCounter = (int)Num(counters["total"]) + 1, typeCounter = (int)Num(counters[type + "/" + tx]) + 1;
            counters["total"] = totalCounter;
            counters[type + "/" + tx] = typeCounter;
            JObject shop = (JObject)data["shop"];
            string number = shop["requestedBy"] + "-" + shop["signedBy"] + "-" + totalCounter;
            string ext = Types[type].Substring(0, 1) + Transactions[tx].Substring(0, 1);
            string counter = typeCounter + "/" + totalCounter + ext;
            DateTime now = DateTime.Now;

            bool fiscal = type == 0 || type == 4;
            string title = fiscal ? "ФИСКАЛНИ РАЧУН" : "ОВО НИЈЕ ФИСКАЛНИ РАЧУН";
            var j = new List<string> { Center(" " + title + " ", '='), Center((string)shop["pib"]) };
            j.AddRange(NameLines((string)shop["company"]).Select(s => Center(s)));
            j.Add(Center((string)shop["location"]));
            j.Add(Center((string)shop["address"]));
            j.Add(Center((string)shop["town"]));
            j.Add(LV("Касир:", Str(Get(req, "cashier"))));
            if (!string.IsNullOrEmpty(Str(Get(req, "buyerId")))) j.Add(LV("ИД купца:", Str(Get(req, "buyerId"))));
            if (!string.IsNullOrEmpty(Str(Get(req, "buyerCostCenterId")))) j.Add(LV("Опционо поље купца:", Str(Get(req, "buyerCostCenterId"))));
            j.Add(LV("ЕСИР број:", Str(Get(req, "invoiceNumber"))));
            j.Add(LV("ЕСИР време:", Clock(Str(Get(req, "dateAndTimeOfIssue")) ?? now.ToString("s"))));
            if (!string.IsNullOrEmpty(Str(Get(req, "referentDocumentNumber")))) j.Add(LV("Реф. број:", Str(Get(req, "referentDocumentNumber"))));
            if (!string.IsNullOrEmpty(Str(Get(req, "referentDocumentDT")))) j.Add(LV("Реф. време:", Clock(Str(Get(req, "referentDocumentDT")))));
            // The print code looks for "КОПИЈА - РЕФУНДАЦИЈА" to add the buyer's signature line.
            j.Add(Center(Types[type] + (type == 2 && tx == 1 ? " - " : " ") + Transactions[tx], '-'));
            j.Add("Артикли");
            j.Add(new string('=', W));
            j.Add("Назив   Цена         Кол.         Укупно");
            foreach (var l in lines)
            {
                string suffix = " (" + l.Label + ")";
                j.Add(((l.Name.Length + suffix.Length > W ? l.Name.Substring(0, W - suffix.Length) : l.Name) + suffix).PadRight(5));
                j.Add(Money(l.Price).PadLeft(13) + (" " + l.Qty.ToString("0.###", Sr)).PadLeft(11) + (" " + Money(l.Total)).PadLeft(16));
            }
            j.Add(new string('-', W));
            j.Add(LV(tx == 1 ? "Укупна рефундација:" : "Укупан износ:", Money(total)));
            foreach (var p in payments)
                j.Add(LV(p.Type >= 0 && p.Type < PaymentNames.Length ? PaymentNames[p.Type] : PaymentNames[0], Money(p.Amount)));
            decimal paid = payments.Sum(p => p.Amount);
            // A copy gets its change row from the client's own database.
            if (paid > total && type != 2) j.Add(LV("Повраћај:", Money(paid - total)));
            j.Add(new string('=', W));
            j.Add(Center(title));
            j.Add(new string('=', W));
            j.Add("Ознака       Име      Стопа        Порез");
            foreach (var t in taxes)
                j.Add(t.Label + ("  " + t.Name).PadLeft(16) + ("  " + t.Rate.ToString("0.00", Sr) + "%").PadLeft(9) + ("  " + Money(t.Amount)).PadLeft(14));
            j.Add(new string('-', W));
            j.Add(LV("Укупан износ пореза:", Money(taxes.Sum(t => t.Amount))));
            j.Add(new string('=', W));
            j.Add(LV("ПФР време:", now.ToString("dd.MM.yyyy. HH:mm:ss", Inv)));
            j.Add(LV("ПФР број рачуна:", number));
            j.Add(LV("Бројач рачуна:", counter));
            j.Add(new string('=', W));
            j.Add(Center(fiscal ? " КРАЈ ФИСКАЛНОГ РАЧУНА " : " ОВО НИЈЕ ФИСКАЛНИ РАЧУН ", '='));
            string journal = string.Join("\r\n", j);

            string url = baseUrl + "/v/?vl=" + Uri.EscapeDataString(number);
            string signature;
            // The real fiscal service signs with its secure element and returns a QR code and
            // encrypted internal data. Here, signature is only the Base64 SHA-256 of the invoice
            // number and journal, and the other two are left null.
            using (var sha = SHA256.Create())
                signature = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(number + "\n" + journal)));
            var res = new JObject
            {
                ["requestedBy"] = shop["requestedBy"],
                ["sdcDateTime"] = now.ToString("MM/dd/yyyy HH:mm:ss", Inv),
                ["invoiceCounter"] = counter,
                ["invoiceCounterExtension"] = ext,
                ["invoiceNumber"] = number,
                ["taxItems"] = new JArray(taxes.Select(t => new JObject
                {
                    ["categoryType"] = t.Type, ["label"] = t.Label, ["amount"] = t.Amount, ["rate"] = t.Rate, ["categoryName"] = t.Name
                })),
                ["verificationUrl"] = url,
                ["verificationQRCode"] = null,
                ["journal"] = journal,
                ["messages"] = "Успешно",
                ["signedBy"] = shop["signedBy"],
                ["encryptedInternalData"] = null,
                ["signature"] = signature,
                ["totalCounter"] = totalCounter.ToString(),
                ["transactionTypeCounter"] = typeCounter.ToString(),
                ["totalAmount"] = total,
                ["taxGroupRevision"] = "1",
                ["businessName"] = shop["company"],
                ["tin"] = shop["pib"],
                ["locationName"] = shop["location"],
                ["address"] = shop["address"],
                ["district"] = shop["town"],
                ["mrc"] = shop["mrc"]
            };
            ((JArray)state["fiscal"]).Add(new JObject
            {
                ["invoiceNumber"] = number, ["sdcDateTime"] = res["sdcDateTime"], ["invoiceType"] = type, ["transactionType"] = tx,
                ["totalAmount"] = total, ["journal"] = journal, ["request"] = req
            });
            Save();
            return res;
        }

        // SEF upload: checks the required UBL elements and that the amounts add up, then stores it.
        JObject EInvoice(string body)
        {
            XDocument doc;
            try { doc = XDocument.Parse(body); } catch (Exception e) { throw new BadRequest("Invalid XML: " + e.Message); }
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            XElement inv = doc.Root;
            Func<XElement, XName[], string> val = (e, path) =>
            {
                foreach (XName n in path) e = e?.Element(n);
                return string.IsNullOrWhiteSpace(e?.Value) ? null : e.Value.Trim();
            };
            Func<string, decimal> dec = s => decimal.Parse(s, NumberStyles.Float, Inv);
            if (inv.Name.LocalName != "Invoice") throw new BadRequest("Root element must be Invoice");
            string id = val(inv, new[] { cbc + "ID" }) ?? throw new BadRequest("Missing cbc:ID");
            if (val(inv, new[] { cbc + "IssueDate" }) == null) throw new BadRequest("Missing cbc:IssueDate");
            if (inv.Element(cac + "AccountingSupplierParty") == null) throw new BadRequest("Missing cac:AccountingSupplierParty");
            XElement buyer = inv.Element(cac + "AccountingCustomerParty")?.Element(cac + "Party") ?? throw new BadRequest("Missing cac:AccountingCustomerParty");
            string pib = val(buyer, new[] { cbc + "EndpointID" }) ?? val(buyer, new[] { cac + "PartyTaxScheme", cbc + "CompanyID" })
                         ?? val(buyer, new[] { cac + "PartyIdentification", cbc + "ID" }) ?? throw new BadRequest("Missing buyer PIB (cbc:EndpointID)");
            var lines = inv.Elements(cac + "InvoiceLine").ToList();
            if (lines.Count == 0) throw new BadRequest("No cac:InvoiceLine");
            XElement sums = inv.Element(cac + "LegalMonetaryTotal") ?? throw new BadRequest("Missing cac:LegalMonetaryTotal");
            string payableText = val(sums, new[] { cbc + "PayableAmount" }) ?? throw new BadRequest("Missing cbc:PayableAmount");
            decimal payable, lineSum = 0;
            try
            {
                payable = dec(payableText);
                foreach (var l in lines) lineSum += dec(val(l, new[] { cbc + "LineExtensionAmount" }) ?? throw new BadRequest("Invoice line without cbc:LineExtensionAmount"));
            }
            catch (FormatException) { throw new BadRequest("Amount is not a number"); }
            Func<string, decimal> sum = n => val(sums, new[] { cbc + n }) is string s ? dec(s) : 0;
            if (val(sums, new[] { cbc + "LineExtensionAmount" }) != null && Math.Abs(sum("LineExtensionAmount") - lineSum) > 0.01m)
                throw new BadRequest("Invoice lines add up to " + lineSum.ToString(Inv) + ", not to LineExtensionAmount " + sum("LineExtensionAmount").ToString(Inv));
            decimal tax = inv.Elements(cac + "TaxTotal").Select(t => val(t, new[] { cbc + "TaxAmount" })).Where(s => s != null).Sum(dec);
            decimal gross = val(sums, new[] { cbc + "TaxInclusiveAmount" }) != null ? sum("TaxInclusiveAmount")
                            : lineSum - sum("AllowanceTotalAmount") + sum("ChargeTotalAmount") + tax;
            decimal expected = gross - sum("PrepaidAmount") + sum("PayableRoundingAmount");
            if (Math.Abs(expected - payable) > 0.01m)
                throw new BadRequest("PayableAmount " + payable.ToString(Inv) + " does not match the invoice amounts (" + expected.ToString(Inv) + ")");

            int n = (int)Num(state["eInvoiceId"]) + 1;
            state["eInvoiceId"] = n;
            ((JArray)state["einvoices"]).Add(new JObject
            {
                ["InvoiceId"] = n, ["SalesInvoiceId"] = n, ["number"] = id, ["buyer"] = pib, ["payable"] = payable,
                ["received"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["xml"] = body
            });
            Save();
            return new JObject { ["InvoiceId"] = n, ["SalesInvoiceId"] = n };
        }
    }
}
