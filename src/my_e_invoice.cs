/*
 * Builds a UBL invoice from one saved receipt in the local SQLite database and posts it to the
 * e-invoice service. myEIinvoice reads the receipt with its buyer in one query and its lines in a
 * second, groups the lines by tax rate for the totals, and only then, with the connection already
 * closed, uploads the XML. strana, kategorija and iznos build the repeated pieces: a party, a tax
 * category and a two-decimal amount. Conversion and logging go through the myClass instance myVar,
 * while shop data and the connection string are static members of myClass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Data.SQLite;
using Newtonsoft.Json;

namespace ixvinix
{
    /// <summary>
    /// E-invoice (SEF e-faktura) of a saved receipt: a UBL 2.1 Invoice sent to myClass.eInvoiceUrl.
    /// </summary>
    public class my_e_invoice
    {
        myClass myVar = new myClass();

        /// <summary>
        /// The root element lives in this namespace, and 271 declares the cac and cbc prefixes on
        /// it so that child elements are written with those prefixes.
        /// </summary>
        static readonly XNamespace ubl = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        /// <summary>
        /// Builds the e-invoice of receipt idRacuna (seller from system_table, buyer from pp by
        /// racuni.idPP, lines from st_racuni), sends it and returns the id the service gives. A
        /// refusal is shown with the service's message and logged; the result is then "".
        /// </summary>
        public string myEIinvoice(long idRacuna)
        {
            XElement faktura;
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                var cmd = new SQLiteCommand("select r.invoiceNumber, r.sdcDateTime, p.naziv_pp, p.pib, p.mb, p.adresa, p.mesto from racuni r left join pp p on p.id_pp = r.idPP where r.id = :id", conn);
                cmd.Parameters.AddWithValue("id", idRacuna);
                var dr = cmd.ExecuteReader();
                // An unknown receipt id gives the same "" as a refusal, but no message is shown
                // and nothing is logged.
                if (!dr.Read()) return "";
                // IssueDate is the first ten characters of sdcDateTime, which is the date part
                // when the value is stored year-month-day first.
                faktura = new XElement(ubl + "Invoice",
                    new XAttribute(XNamespace.Xmlns + "cac", cac), new XAttribute(XNamespace.Xmlns + "cbc", cbc),
                    new XElement(cbc + "CustomizationID", "urn:cen.eu:en16931:2017#compliant#urn:mfin.gov.rs:srbdt:2022"),
                    new XElement(cbc + "ID", dr["invoiceNumber"]),
                    new XElement(cbc + "IssueDate", dr["sdcDateTime"].ToString().Substring(0, 10)),
                    new XElement(cbc + "InvoiceTypeCode", 380),
                    new XElement(cbc + "DocumentCurrencyCode", "RSD"),
                    new XElement(cac + "AccountingSupplierParty", strana(myClass.firma, myClass.pib, myClass.mb, myClass.fAdresa, myClass.fMesto)));
                // A receipt without a buyer has no customer party; the service refuses it.
                if (dr["pib"].ToString() != "")
                    faktura.Add(new XElement(cac + "AccountingCustomerParty", strana(dr["naziv_pp"].ToString(), dr["pib"].ToString(), dr["mb"].ToString(), dr["adresa"].ToString(), dr["mesto"].ToString())));
                dr.Close();

                // Each line's net amount is the one saved with it; a rate's tax is its gross less its net,
                // so the invoice adds up to the receipt's total.
                cmd = new SQLiteCommand("select naziv, kolicina, jm, vrednost_stope, ukupno, vrednost_bez_poreza from st_racuni where id_racuna = :id order by id", conn);
                cmd.Parameters.AddWithValue("id", idRacuna);
                dr = cmd.ExecuteReader();
                // Each entry is {rate, net, gross} for one line; 305 and 306 read them by index.
                var stavke = new List<double[]>();
                // The lines are kept aside and added at 318, after the totals, because UBL puts
                // InvoiceLine last.
                var linije = new List<XElement>();
                while (dr.Read())
                {
                    double kolicina = myVar.toDouble(dr["kolicina"].ToString()), stopa = myVar.toDouble(dr["vrednost_stope"].ToString());
                    double neto = myVar.toDouble(dr["vrednost_bez_poreza"].ToString());
                    stavke.Add(new[] { stopa, neto, myVar.toDouble(dr["ukupno"].ToString()) });
                    // The ID is taken before Add, so the lines are numbered 1, 2, 3… Every line is
                    // sent with unitCode H87, whatever jm holds. The unit price is the net divided
                    // by the quantity: a net of 100 for a quantity of 3 gives 33.33, and a
                    // quantity of 0 gives 0 instead of dividing.
                    linije.Add(new XElement(cac + "InvoiceLine",
                        new XElement(cbc + "ID", linije.Count + 1),
                        new XElement(cbc + "InvoicedQuantity", new XAttribute("unitCode", "H87"), iznos(kolicina)),
                        new XElement(cbc + "LineExtensionAmount", new XAttribute("currencyID", "RSD"), iznos(neto)),
                        new XElement(cac + "Item", new XElement(cbc + "Name", dr["naziv"]), kategorija("ClassifiedTaxCategory", stopa)),
                        new XElement(cac + "Price", new XElement(cbc + "PriceAmount", new XAttribute("currencyID", "RSD"), iznos(kolicina == 0 ? 0 : Math.Round(neto / kolicina, 2))))));
                }
                dr.Close();

                // For example, lines at rate 20 with net/gross 100/120 and 50/60 give one
                // subtotal: net 150, tax round(20 + 10) = 30. Lines are grouped on the exact
                // double value of the rate.
                var poStopama = stavke.GroupBy(s => s[0]).Select(g => new { stopa = g.Key, neto = g.Sum(s => s[1]), porez = Math.Round(g.Sum(s => s[2] - s[1]), 2) }).ToList();
                // The total tax is the sum of the per-rate taxes, each already rounded, so it
                // matches the TaxSubtotal elements.
                double neto_ukupno = Math.Round(stavke.Sum(s => s[1]), 2), porez_ukupno = Math.Round(poStopama.Sum(s => s.porez), 2);
                faktura.Add(new XElement(cac + "TaxTotal",
                    new XElement(cbc + "TaxAmount", new XAttribute("currencyID", "RSD"), iznos(porez_ukupno)),
                    poStopama.Select(s => new XElement(cac + "TaxSubtotal",
                        new XElement(cbc + "TaxableAmount", new XAttribute("currencyID", "RSD"), iznos(s.neto)),
                        new XElement(cbc + "TaxAmount", new XAttribute("currencyID", "RSD"), iznos(s.porez)),
                        kategorija("TaxCategory", s.stopa)))));
                // No allowances, charges or prepayments are added, so the tax-exclusive amount
                // equals the line total and the payable amount equals the tax-inclusive amount.
                faktura.Add(new XElement(cac + "LegalMonetaryTotal",
                    new XElement(cbc + "LineExtensionAmount", new XAttribute("currencyID", "RSD"), iznos(neto_ukupno)),
                    new XElement(cbc + "TaxExclusiveAmount", new XAttribute("currencyID", "RSD"), iznos(neto_ukupno)),
                    new XElement(cbc + "TaxInclusiveAmount", new XAttribute("currencyID", "RSD"), iznos(neto_ukupno + porez_ukupno)),
                    new XElement(cbc + "PayableAmount", new XAttribute("currencyID", "RSD"), iznos(neto_ukupno + porez_ukupno))));
                faktura.Add(linije);
            }

            // XElement.ToString leaves out the declaration, so it is joined in front by hand.
            string xml = new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + faktura;
            dynamic odgovor;
            try
            {
                // Encoding governs how UploadString turns the string into bytes, so the body
                // matches the charset in the header.
                using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/xml; charset=utf-8";
                    // A non-success status from the service raises WebException; any other
                    // exception, for example a body that is not JSON, reaches the caller.
                    odgovor = JsonConvert.DeserializeObject(wc.UploadString(myClass.eInvoiceUrl, xml));
                }
            }
            catch (WebException ex)
            {
                // The service says why it refuses in the body: {"Message": "..."}.
                string poruka = ex.Message;
                // ex.Response is null when no answer arrived, and the body may not be JSON or may
                // lack Message; each of these falls into the empty catch and leaves ex.Message.
                try
                {
                    using (var sr = new StreamReader(ex.Response.GetResponseStream()))
                        poruka = (string)((dynamic)JsonConvert.DeserializeObject(sr.ReadToEnd())).Message ?? poruka;
                }
                catch { }
                // The same text goes to the log and to the user.
                myVar.LogFailure("e-faktura " + idRacuna + ": " + poruka);
                MessageBox.Show("E-faktura nije poslata: " + poruka);
                return "";
            }
            string id = (string)odgovor.InvoiceId;
            MessageBox.Show("E-faktura je poslata, broj " + id);
            return id;
        }

        /// <summary>
        /// A party (seller or buyer) with its PIB as the SEF endpoint.
        /// </summary>
        XElement strana(string naziv, string pib, string mb, string adresa, string mesto)
        {
            // The buyer's tax id is used as is for EndpointID and with an "RS" prefix as
            // CompanyID: "123456789" becomes "RS123456789". mb goes only into PartyLegalEntity.
            return new XElement(cac + "Party",
                new XElement(cbc + "EndpointID", new XAttribute("schemeID", "9948"), pib),
                new XElement(cac + "PartyName", new XElement(cbc + "Name", naziv)),
                new XElement(cac + "PostalAddress",
                    new XElement(cbc + "StreetName", adresa),
                    new XElement(cbc + "CityName", mesto),
                    new XElement(cac + "Country", new XElement(cbc + "IdentificationCode", "RS"))),
                new XElement(cac + "PartyTaxScheme",
                    new XElement(cbc + "CompanyID", "RS" + pib),
                    new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT"))),
                new XElement(cac + "PartyLegalEntity",
                    new XElement(cbc + "RegistrationName", naziv),
                    new XElement(cbc + "CompanyID", mb)));
        }

        /// <summary>
        /// VAT category of a rate: S for a positive rate, Z for 0.
        /// </summary>
        XElement kategorija(string ime, double stopa)
        {
            // A rate of 20 gives S with Percent "20.00". A rate of 0, and likewise any negative
            // rate, gives Z.
            return new XElement(cac + ime,
                new XElement(cbc + "ID", stopa > 0 ? "S" : "Z"),
                new XElement(cbc + "Percent", iznos(stopa)),
                new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT")));
        }

        static string iznos(double d)
        {
            // The invariant culture keeps the decimal point a dot under any Windows locale, with
            // no group separators: 1234.5 becomes "1234.50".
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
