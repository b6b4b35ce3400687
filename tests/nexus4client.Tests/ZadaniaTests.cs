/*
 * Runs each task of the program end to end. A test opens a fresh main window with Wspolne.Start,
 * adds devices through the real add dialog, then checks the decrypted keys of user.config, the
 * Firebird tables and the grid. Keys are read in blocks of twenty per device, with device n
 * starting at key (n-1)*20+1, so key 21 holds the second device's number and key 53 is the third
 * device's thirteenth key. Wspolne.Komunikaty catches message boxes, so an error dialog fails a
 * test instead of hanging it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace nexus4client.Tests
{
    /// <summary>One test for each task of the program, through the code that the program runs for it.</summary>
    public class ZadaniaTests
    {
        // A new user starts the program.
        [Fact]
        public void Start_NowyUzytkownik_TworzyPlikKonfiguracjiBezUrzadzen()
        {
            // Start deletes the test data folder first, so this checks what the first launch
            // creates.
            using (var okno = Wspolne.Start())
            {
                Assert.True(File.Exists(Wspolne.PlikKonfiguracji));
                Assert.Equal("0", new NexusClass().OdczytajXml("LiczbaUrzadzen"));
                Assert.Equal(0, okno.dataGridView1.Rows.Count);
            }
        }

        // Two devices of one client are saved encrypted and registered in the database once per client.
        [Fact]
        public void Dodaj_DwaUrzadzeniaJednegoKlienta_ZapisujeKluczeIRejestrujeWBazie()
        {
            // Names built from ticks, because each serial number becomes a table and a generator
            // in the database, which outlive a run.
            string nip = Wspolne.Nowy("N"), s1 = Wspolne.Nowy("A"), s2 = Wspolne.Nowy("B");
            using (var okno = Wspolne.Start())
            {
                Wspolne.Dodaj(nip, s1, "127.0.0.2", 1);
                Wspolne.Dodaj(nip, s2, "127.0.0.3", 0);
                // The grid is reloaded explicitly, since the adds went through separate dialogs.
                okno.Odswiez();

                Assert.Equal("2", new NexusClass().OdczytajXml("LiczbaUrzadzen"));
                // Port 161, community "public" and 0 are never set by the helper, so they are the
                // values the add path fills in by itself.
                Assert.Equal(new[] { "1", nip, "Klient " + nip, s1, "Ricoh", "M1", "1", "127.0.0.2", "2000", "161", "public", "0" }, Wspolne.Klucze(1, 12));
                // The second device starts at key 21, twenty keys after the first; version 0 is
                // stored as "0".
                Assert.Equal(new[] { "2", nip, "Klient " + nip, s2, "Ricoh", "M0", "0", "127.0.0.3" }, Wspolne.Klucze(21, 8));
                // The serial number must not appear in the raw file, which shows the keys are
                // stored encrypted.
                Assert.DoesNotContain(s1, File.ReadAllText(Wspolne.PlikKonfiguracji));
                Assert.Equal(s2, okno.dataGridView1.Rows[1].Cells["NrSeryjny"].Value);

                Assert.Equal(1, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM KLIENCI WHERE NIP = @p0", nip)));
                Assert.Equal(2, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM URZADZENIA u JOIN KLIENCI k ON k.ID_KLIENTA = u.ID_KLIENTA WHERE k.NIP = @p0", nip)));
                // The device's own table exists but is still empty after the add; readings fill it
                // later.
                Assert.Equal(0, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM " + s2)));
                Assert.Equal(1, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @p0", "GEN_" + s2 + "_ID")));
            }
        }

        // Every device is read; the database gets the values that user.config gets; a silent device is marked.
        [Fact]
        public void Odczyt_WszystkieUrzadzenia_KluczeIWierszeWBazieZgodne()
        {
            string nip = Wspolne.Nowy("N"), s1 = Wspolne.Nowy("A"), s2 = Wspolne.Nowy("B"), s3 = Wspolne.Nowy("C");
            using (Wspolne.Start())
            {
                // Counted before the adds, so both the adds and the reading are checked for
                // connections left open.
                int polaczenia = Wspolne.Polaczenia();
                Wspolne.Dodaj(nip, s1, "127.0.0.2", 1);
                Wspolne.Dodaj(nip, s2, "127.0.0.3", 0);
                // Timeout 300 keeps the wait short for the address at which no test server
                // answers.
                Wspolne.Dodaj(nip, s3, "127.0.0.9", 0, "300");

                Assert.Empty(Wspolne.Komunikaty(new NexusClass().OdczytajWyslij));

                // Throws, and so fails the test, unless key 13 of the first device holds a date.
                DateTime.Parse(Wspolne.Klucze(13, 1)[0]);
                Assert.Equal(new[] { "12345", "6789", "160", "80", "60", "30", "10" }, Wspolne.Klucze(14, 7));
                // The second device is version 0, and its expected readings differ from those of
                // the version 1 device above.
                Assert.Equal(new[] { "4242", "0", "8484", "0", "0", "0", "0" }, Wspolne.Klucze(34, 7));
                // The third device, the silent one, gets the error text in its key 53.
                Assert.Equal("Błąd odczytu!", Wspolne.Klucze(53, 1)[0]);
                const string wiersz = "SELECT LICZNIK_CZ || ' ' || LICZNIK_KOL || ' ' || LICZNIK_SKAN || ' ' || TONER_K || ' ' || TONER_C || ' ' || TONER_M || ' ' || TONER_Y FROM ";
                // Each device's own table gets one row equal to its keys 14 to 20 joined by
                // spaces.
                Assert.Equal(string.Join(" ", Wspolne.Klucze(14, 7)), Wspolne.Baza(wiersz + s1));
                Assert.Equal(string.Join(" ", Wspolne.Klucze(34, 7)), Wspolne.Baza(wiersz + s2));
                Assert.Equal("1.0.0.0", Wspolne.Baza("SELECT WERSJA FROM KLIENCI WHERE NIP = @p0", nip));
                Assert.True(Wspolne.Polaczenia() <= polaczenia, "the adds and the readings left database connections open");
            }
        }

        // The toner bars in the grid: green-yellow above 40%, yellow between 20% and 40%, red to 20%, none at 0.
        [Fact]
        public void Tabela_PaskiTonerow_KolorWedlugPoziomu()
        {
            using (var okno = Wspolne.Start())
            {
                Wspolne.Dodaj(Wspolne.Nowy("N"), Wspolne.Nowy("A"), "127.0.0.2", 1);
                var nexus = new NexusClass();
                // Keys 17 to 20 of the first device feed the TonerK, TonerC, TonerM and TonerY
                // columns: 80, 30, 10 and 0 cover the three colour bands and the empty bar.
                nexus.ZmienKlucz(17, "80");
                nexus.ZmienKlucz(18, "30");
                nexus.ZmienKlucz(19, "10");
                nexus.ZmienKlucz(20, "0");
                okno.Odswiez();
                var tabela = okno.dataGridView1;
                // Without this, the selection highlight of the first row would change the sampled
                // pixels.
                tabela.ClearSelection();
                using (var obraz = new Bitmap(tabela.Width, tabela.Height))
                {
                    tabela.DrawToBitmap(obraz, new Rectangle(0, 0, tabela.Width, tabela.Height));
                    Func<string, Color> pasek = kolumna =>
                    {
                        Rectangle komorka = tabela.GetCellDisplayRectangle(tabela.Columns[kolumna].Index, 0, false);
                        // A pixel 3 px inside the cell's left edge, at half its height, lies on
                        // the bar whenever one is drawn.
                        return obraz.GetPixel(komorka.X + 3, komorka.Y + komorka.Height / 2);
                    };
                    Assert.Equal(Color.GreenYellow.ToArgb(), pasek("TonerK").ToArgb());
                    Assert.Equal(Color.Yellow.ToArgb(), pasek("TonerC").ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), pasek("TonerM").ToArgb());
                    Assert.DoesNotContain(pasek("TonerY").ToArgb(), new[] { Color.GreenYellow.ToArgb(), Color.Yellow.ToArgb(), Color.Red.ToArgb() });

                    // A database null, as a data-bound grid gives, paints as 0% too.
                    tabela.Rows[0].Cells["TonerY"].Value = DBNull.Value;
                    // Redrawn into the same bitmap, so only the changed cell is checked again.
                    tabela.DrawToBitmap(obraz, new Rectangle(0, 0, tabela.Width, tabela.Height));
                    Assert.DoesNotContain(pasek("TonerY").ToArgb(), new[] { Color.GreenYellow.ToArgb(), Color.Yellow.ToArgb(), Color.Red.ToArgb() });
                }
            }
        }

        // The edit dialog shows the device, saves the changed keys and updates its database row.
        [Fact]
        public void Popraw_DrugieUrzadzenie_ZmieniaKluczeIWierszWBazie()
        {
            string nip = Wspolne.Nowy("N"), s1 = Wspolne.Nowy("A"), s2 = Wspolne.Nowy("B");
            using (Wspolne.Start())
            {
                Wspolne.Dodaj(nip, s1, "127.0.0.2", 1);
                Wspolne.Dodaj(nip, s2, "127.0.0.3", 0);
                // Counted after the adds, so only the connections of the edit dialog are compared.
                int polaczenia = Wspolne.Polaczenia();
                // Row 2 is the second device, whose keys start at 21.
                using (var okno = new PoprawU(2))
                {
                    okno.Show();
                    Assert.Equal(new[] { s2, "127.0.0.3", "2000" }, new[] { okno.textBoxNrSeryjny.Text, okno.textBoxAdresIp.Text, okno.textBoxTimeout.Text });
                    Assert.Equal(0, okno.comboBoxWersja.SelectedIndex);
                    okno.textBoxModel.Text = "M404dn";
                    okno.textBoxAdresIp.Text = "127.0.0.2";
                    Assert.Empty(Wspolne.Komunikaty(okno.buttonZapisz.PerformClick));
                }
                // Keys 24 to 28 are the second device's serial, brand, model, version and IP, now
                // with the new model and IP.
                Assert.Equal(new[] { s2, "Ricoh", "M404dn", "0", "127.0.0.2" }, Wspolne.Klucze(24, 5));
                // The first device's keys must stay untouched by the edit.
                Assert.Equal(new[] { s1, "Ricoh", "M1" }, Wspolne.Klucze(4, 3));
                Assert.Equal("M404dn 127.0.0.2", Wspolne.Baza("SELECT MODEL || ' ' || ADRES_IP4 FROM URZADZENIA WHERE NR_SERYJNY = @p0", s2));
                Assert.True(Wspolne.Polaczenia() <= polaczenia, "the edit left its database connection open");
            }
        }

        // Deleting the first, the last and the only device; later devices move down with all their keys.
        [Fact]
        public void Usun_PierwszeOstatnieIJedyne_PrzesuwaKluczeIZmniejszaLiczbe()
        {
            string nip = Wspolne.Nowy("N");
            using (Wspolne.Start())
            {
                Wspolne.Dodaj(nip, Wspolne.Nowy("A"), "127.0.0.3", 0);
                Wspolne.Dodaj(nip, Wspolne.Nowy("B"), "127.0.0.2", 1);
                Wspolne.Dodaj(nip, Wspolne.Nowy("C"), "127.0.0.3", 0);
                var nexus = new NexusClass();
                // Reading first puts readings into each device's keys, so the blocks that move
                // after a delete are compared with those values too.
                nexus.OdczytajWyslij();
                // Offsets 2 to 20 only: key 1 of each block holds the device's number, which
                // changes when it moves.
                string[] drugie = Wspolne.Klucze(22, 19), trzecie = Wspolne.Klucze(42, 19);
                Func<int> ileKluczy = () => XDocument.Load(Wspolne.PlikKonfiguracji).Descendants("setting").Count();

                // Deleting the first device must shift the second block to keys 2..20 and the
                // third to 22..40.
                Assert.Empty(Wspolne.Komunikaty(() => nexus.UsunUrzadzenie(1)));
                Assert.Equal(drugie, Wspolne.Klucze(2, 19));
                Assert.Equal(trzecie, Wspolne.Klucze(22, 19));
                Assert.Equal("2", nexus.OdczytajXml("LiczbaUrzadzen"));
                // Two settings outside the device blocks, plus twenty per remaining device.
                Assert.Equal(2 + 40, ileKluczy());

                // Deleting the last device leaves the first block as it was and only drops the
                // tail.
                Assert.Empty(Wspolne.Komunikaty(() => nexus.UsunUrzadzenie(2)));
                Assert.Equal(drugie, Wspolne.Klucze(2, 19));
                Assert.Equal("1", nexus.OdczytajXml("LiczbaUrzadzen"));
                Assert.Equal(2 + 20, ileKluczy());

                // Deleting the only device leaves just the two general settings.
                Assert.Empty(Wspolne.Komunikaty(() => nexus.UsunUrzadzenie(1)));
                Assert.Equal("0", nexus.OdczytajXml("LiczbaUrzadzen"));
                Assert.Equal(2, ileKluczy());
            }
        }

        // The silent check copies user.config to the newer version's folder and starts the updater; an equal version does nothing.
        [Fact]
        public void Aktualizacja_NowszaWersja_KopiujeKonfiguracjeIUruchamiaAktualizator()
        {
            // The version file in the folder that the test FTP server serves; it is rewritten here
            // and restored in finally.
            string wersja = Wspolne.Sciezka("stubs/ftp/nexus4client/wersja");
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nexusupdate.log");
            try
            {
                // Opened and closed only to create a fresh user.config.
                using (Wspolne.Start()) { }
                // The copy for a newer version is expected in a sibling folder named after that
                // version.
                string nowy = Wspolne.PlikKonfiguracji.Replace("1.0.0.0", "1.0.0.1");
                // Removed so that a single line proves exactly one start of the updater.
                File.Delete(log);

                File.WriteAllText(wersja, "1.0.0.1");
                Assert.Empty(Wspolne.Komunikaty(() => new NexusClass().CichaAktualizacja(true)));
                Assert.Equal(File.ReadAllText(Wspolne.PlikKonfiguracji), File.ReadAllText(nowy));
                // The updater runs as a separate process, so its log is polled for up to 100 × 100
                // ms = 10 s.
                for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
                Assert.Single(File.ReadAllLines(log));

                File.Delete(nowy);
                File.WriteAllText(wersja, "1.0.0.0");
                Assert.Empty(Wspolne.Komunikaty(() => new NexusClass().CichaAktualizacja(true)));
                // The wait gives a wrongly started updater or copy time to appear before the
                // checks.
                Thread.Sleep(2000);
                Assert.False(File.Exists(nowy));
                // Still one line: an equal version must not start the updater again.
                Assert.Single(File.ReadAllLines(log));
            }
            finally
            {
                // Restored even when the test fails, so other runs see an equal version and no
                // update starts.
                File.WriteAllText(wersja, "1.0.0.0");
            }
        }
    }
}
