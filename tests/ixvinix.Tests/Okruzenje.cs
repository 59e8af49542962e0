using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.Data.SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ixvinix.Tests
{
    /// <summary>
    /// What every test runs against: the program's database made from db/schema.sql, and the
    /// stand-in server on the address the program's settings name.
    /// </summary>
    public class Okruzenje : IDisposable
    {
        static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string baza = Path.Combine(folder, "db", "base.db");
        static readonly string cista = Path.Combine(folder, "db", "base.pristine");
        public static readonly string Stanje = Path.Combine(Path.GetTempPath(), "ixvinix-test-state.json");
        readonly IDisposable server;

        public Okruzenje()
        {
            File.Delete(baza);
            File.Delete(Stanje);
            RuntimeHelpers.RunClassConstructor(typeof(myClass).TypeHandle);
            File.Copy(baza, cista, true);
            server = StandIn.Program.Start("http://127.0.0.1:8088/", Path.Combine(folder, "data.json"), Stanje);
        }

        /// <summary>
        /// A fresh database and session, as on a first start.
        /// </summary>
        public static void NovaBaza()
        {
            File.Copy(cista, baza, true);
            myClass.ucitajPodesavanja();
            Session.id_kasira = 0;
            Session.is_manager = false;
            Session.last_sync_art = Session.last_sync_art_q = Session.last_sync_pp = Session.last_sync_kasiri = "1917-01-01 10:10:10";
        }

        public static List<object[]> Upit(string sql)
        {
            using (var conn = new SQLiteConnection(myClass.connStr))
            {
                conn.Open();
                var rdr = new SQLiteCommand(sql, conn).ExecuteReader();
                var redovi = new List<object[]>();
                while (rdr.Read())
                {
                    var red = new object[rdr.FieldCount];
                    for (int i = 0; i < red.Length; i++) red[i] = rdr[i];
                    redovi.Add(red);
                }
                return redovi;
            }
        }

        public static object Vrednost(string sql) => Upit(sql).Select(r => r[0]).FirstOrDefault();

        // Runs a under the Serbian culture, whose decimal separator is a comma.
        public static void Zarez(System.Action a)
        {
            var kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sr-Latn-RS");
            try { a(); } finally { System.Threading.Thread.CurrentThread.CurrentCulture = kultura; }
        }

        public static T Nadji<T>(Control koren, string ime) where T : Control => (T)koren.Controls.Find(ime, true).Single();

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("program")]
    public class ProgramKolekcija : ICollectionFixture<Okruzenje> { }

    /// <summary>
    /// Answers the program's message boxes as a user would: a timer on the test's thread finds
    /// the open box, remembers its text and presses the wanted button (OK when none is queued).
    /// </summary>
    public class Dijalozi : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Queue<string> odgovori;
        public readonly List<string> Prikazani = new List<string>();

        public Dijalozi(params string[] dugmad)
        {
            odgovori = new Queue<string>(dugmad);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    var polje = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Prikazani.Add((polje?.GetValue(f) as string) ?? f.Text);
                    string dugme = odgovori.Count > 0 ? odgovori.Dequeue() : "OK";
                    var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == dugme);
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();
    }
}
