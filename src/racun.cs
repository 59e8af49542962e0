/*
 * Plain data shapes with no behaviour of their own: a receipt row held entirely as strings, a
 * daily report whose amounts are doubles and whose ids are 16-bit integers, a two-field quantity
 * entry, and a Json.NET date converter. None of these types refers to another, so any parsing from
 * the string receipt fields into the numeric report fields happens outside them.
 */
using System;
using Newtonsoft.Json.Converters;

namespace ixvinix
{
    /// <summary>
    /// One racuni row as text, copied into sync_invoice when receipts are sent.
    /// </summary>
    public class racun
    {
        public string _invoice_text { get; set; }
        public string _vericationUrl { get; set; }
        public string id { get; set; }
        public string id_magacina { get; set; }
        public string id_kasira { get; set; }
        public string datum { get; set; }
        public string sdcDateTime { get; set; }
        public string invoiceType { get; set; }
        public string transactionType { get; set; }
        public string godina { get; set; }
        public string idPP { get; set; }
        public string ukupno { get; set; }
        public string invoiceNumber { get; set; }
        public string referentDocumentNumber { get; set; }
        /// <summary>
        /// The seven payment-method amounts stay as text; nothing here parses or checks them, so
        /// they may be empty, null or non-numeric.
        /// </summary>
        public string _Cash { get; set; }
        public string _Card { get; set; }
        public string _Check { get; set; }
        public string _Wire_Transfer { get; set; }
        public string _Mobile_Money { get; set; }
        public string _Voucher { get; set; }
        public string _Other { get; set; }
        public string prodavac { get; set; }
        public string napomena { get; set; }
        public string Voucher_no { get; set; }
        public string InvoiceId { get; set; }
    }

    /// <summary>
    /// Daily report sent to the back-office server; the property names are the field names sent.
    /// </summary>
    public class sync_dnevni
    {
        public string finger { get; set; }
        /// <summary>
        /// Int16 limits both ids to the range -32768 to 32767.
        /// </summary>
        public Int16 id_magacina { get; set; }
        public Int16 id_kasira { get; set; }
        public string datumKnjizenja { get; set; }
        public string prodavac { get; set; }
        public string datum { get; set; }
        public string opisKnjizenja { get; set; }
        public double zaduzenje { get; set; }
        public double razduzenje { get; set; }
        /// <summary>
        /// The same seven payment methods as in racun, but as doubles, so they already hold numbers
        /// rather than text.
        /// </summary>
        public double _Cash { get; set; }
        public double _Card { get; set; }
        public double _Check { get; set; }
        public double _Mobile_Money { get; set; }
        public double _Wire_Transfer { get; set; }
        public double _Voucher { get; set; }
        public double _Other { get; set; }
        public double _prometRobe { get; set; }
        public double _prometUsluge { get; set; }
        public int godina { get; set; }
    }

    /// <summary>
    /// One quantity from the server's quantity list.
    /// </summary>
    public class art_items
    {
        public string id_art { get; set; }
        /// <summary>
        /// The quantity is text, not a number, and this class never parses it.
        /// </summary>
        public string stanje { get; set; }
    }

    /// <summary>
    /// Dates in sent receipts as yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter()
        {
            // The pattern uses a 24-hour clock with no fractional seconds and no offset specifier,
            // so time-zone information is not written.
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
