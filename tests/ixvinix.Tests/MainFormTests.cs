/*
 * Checks the program's start, its exit question and the database creation it relies on, all run in
 * the shared "program" collection so they never overlap. Each test resets the database with
 * Okruzenje.NovaBaza at its end so the next test starts clean. Message boxes are answered by a
 * Dijalozi opened around the code that shows them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

namespace ixvinix.Tests
{
    /// <summary>
    /// The start of the program, its exit question, and the rules the start rests on:
    /// the database made from schema.sql.
    /// </summary>
    [Collection("program")]
    public class MainFormTests
    {
        [Fact]
        public void Start_priprema_bazu_prikazuje_status_otvara_racune_i_pokrece_sinhronizaciju()
        {
            Okruzenje.NovaBaza();
            // Removing the json table lets the later count prove that starting the program creates
            // it again.
            Okruzenje.Upit("drop table json");
            MainForm f;
            using (var d = new Dijalozi())
            {
                f = Glavna.Pokreni();
                // A second start, disposed at once, must also show no message box, so repeated
                // starts are quiet too.
                Glavna.Pokreni().Dispose();
                Assert.Empty(d.Prikazani);
            }
            Assert.Equal(1L, Okruzenje.Vrednost("select count(*) from sqlite_master where type = 'table' and name = 'json'"));
            Assert.Equal(9L, Okruzenje.Vrednost("select count(*) from prefiksi"));
            Assert.Equal("SN: " + FingerPrint.Value(), Glavna.Status(f, "SerialNumberLabel"));
            // With the local server not answering the licence call, the expiry label carries the
            // connection warning instead of a date.
            Assert.Contains("Proverite internet konekciju", Glavna.Status(f, "datum_isteka"));
            Assert.IsType<racuniFrm>(Assert.Single(f.MdiChildren));
            // Unstarted cleared means the start launched the synchronisation thread.
            Assert.False(Glavna.Nit(f).ThreadState.HasFlag(ThreadState.Unstarted));
            f.Dispose();
            Okruzenje.NovaBaza();
        }

        [Fact]
        public void Izlaz_pita_a_na_Ne_program_i_sinhronizacija_rade_dalje()
        {
            MainForm f = null;
            try
            {
                // The single queued "No" answers the exit question, so the window stays open.
                using (var d = new Dijalozi("No"))
                {
                    f = new MainForm();
                    Glavna.Meni(f, "exitToolStripMenuItem");
                    Assert.Equal(new[] { "Izlazak iz programa" }, d.Prikazani);
                }
                Assert.True(Glavna.Nit(f).IsAlive);
            }
            finally
            {
                // The thread is stopped before Dispose so it does not outlive the form and touch
                // the next test's database.
                Glavna.Zaustavi(f);
                f.Dispose();
                Okruzenje.NovaBaza();
            }
        }

        // The schema is made by myClass's static constructor, which has already run here, so a
        // new application domain stands for a first start.
        [Fact]
        public void Baza_se_pravi_iz_schema_sql_kad_je_nema()
        {
            // With base.db gone, running the static constructor must build the database again from
            // schema.sql.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "base.db"));
            var domen = AppDomain.CreateDomain("prvi start", null, AppDomain.CurrentDomain.SetupInformation);
            try { domen.DoCallBack(PrviStart); }
            finally { AppDomain.Unload(domen); }
            Assert.Equal(1L, Okruzenje.Vrednost("select count(*) from system_table"));
            Assert.Equal(3L, Okruzenje.Vrednost("select count(*) from sqlite_master where type = 'view'"));
            Okruzenje.NovaBaza();
        }

        /// <summary>
        /// A static method keeps DoCallBack from having to carry a test-class instance into the
        /// other domain.
        /// </summary>
        static void PrviStart() => RuntimeHelpers.RunClassConstructor(typeof(myClass).TypeHandle);
    }
}
