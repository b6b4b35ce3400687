using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

// Every test works on the one user.config of the test host and on the Firebird, snmpd and FTP servers
// that stubs/serwery.sh starts, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nexus4client.Tests
{
    static class Wspolne
    {
        // The user's data folder (Mono reads XDG_DATA_HOME): the tests' own, so no real user.config is touched.
        static readonly string Dane = Path.Combine(Path.GetTempPath(), "nexus4client-testy");

        static Wspolne()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dane);
        }

        /// <summary>The program's user.config, as NexusClass finds it.</summary>
        public static string PlikKonfiguracji
        {
            get
            {
                string wersja = typeof(NexusClass).Assembly.GetName().Version.ToString();
                return Directory.GetFiles(Dane, "user.config", SearchOption.AllDirectories).Single(p => Path.GetFileName(Path.GetDirectoryName(p)) == wersja);
            }
        }

        /// <summary>Starts the main window as a new user starts it: no user.config and no folder for it.</summary>
        public static Form1 Start()
        {
            if (Directory.Exists(Dane)) Directory.Delete(Dane, true);
            var okno = new Form1();
            Assert.Empty(Komunikaty(okno.Show));
            return okno;
        }

        /// <summary>A name no earlier run has used: serial numbers become table names in the database.</summary>
        public static string Nowy(string przedrostek)
        {
            return przedrostek + DateTime.Now.Ticks;
        }

        /// <summary>Adds a device through the add dialog's save, as the program does after Logon.</summary>
        public static void Dodaj(string nip, string nrSeryjny, string ip, int wersja, string timeout = "2000")
        {
            using (var okno = new DodajU())
            {
                okno.Show();
                okno.textBoxNip.Text = nip;
                okno.textBoxInfo.Text = "Klient " + nip;
                okno.textBoxNrSeryjny.Text = nrSeryjny;
                okno.textBoxMarka.Text = "Ricoh";
                okno.textBoxModel.Text = "M" + wersja;
                okno.textBoxAdresIp.Text = ip;
                okno.textBoxTimeout.Text = timeout;
                okno.comboBoxWersja.SelectedIndex = wersja;
                Assert.Empty(Komunikaty(okno.buttonZapisz.PerformClick));
            }
        }

        /// <summary>Keys from..to of user.config, decrypted.</summary>
        public static string[] Klucze(int od, int ile)
        {
            var nexus = new NexusClass();
            return Enumerable.Range(od, ile).Select(nexus.OdczytajKluczInt).ToArray();
        }

        public static object Baza(string sql, params object[] wartosci)
        {
            using (var conn = new FbConnection("User ID=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=127.0.0.1:/home/firebird/baza/nexus.fdb;DataSource=127.0.0.1;Charset=NONE;"))
            {
                conn.Open();
                var cmd = new FbCommand(sql, conn);
                for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The database connections open now: a closed one waits in the pool, one left open adds one.</summary>
        public static int Polaczenia()
        {
            return Convert.ToInt32(Baza("SELECT COUNT(*) FROM MON$ATTACHMENTS WHERE MON$SYSTEM_FLAG = 0"));
        }

        /// <summary>
        /// Runs akcja and closes every message box it opens, which would otherwise block the test;
        /// gives back their titles, so a test fails on an error box instead of hanging.
        /// </summary>
        public static List<string> Komunikaty(Action akcja)
        {
            var tytuly = new List<string>();
            using (var zegar = new Timer { Interval = 200 })
            {
                zegar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        tytuly.Add("[" + f.Text + "]");
                        f.Close();
                    }
                };
                zegar.Start();
                akcja();
            }
            return tytuly;
        }

        /// <summary>A file of the repository, found from the test's own folder.</summary>
        public static string Sciezka(string wzgledna)
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "stubs"))) folder = folder.Parent;
            return Path.Combine(folder.FullName, wzgledna);
        }
    }
}
