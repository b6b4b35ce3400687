using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace nexus4client.Tests
{
    /// <summary>One test for each job of the program, through the code that the program runs for it.</summary>
    public class ZadaniaTests
    {
        // Job 1: a new user starts the program.
        [Fact]
        public void Start_NowyUzytkownik_TworzyPlikKonfiguracjiBezUrzadzen()
        {
            using (var okno = Wspolne.Start())
            {
                Assert.True(File.Exists(Wspolne.PlikKonfiguracji));
                Assert.Equal("0", new NexusClass().OdczytajXml("LiczbaUrzadzen"));
                Assert.Equal(0, okno.dataGridView1.Rows.Count);
            }
        }

        // Job 2: two devices of one client are saved encrypted and registered in the database once per client.
        [Fact]
        public void Dodaj_DwaUrzadzeniaJednegoKlienta_ZapisujeKluczeIRejestrujeWBazie()
        {
            string nip = Wspolne.Nowy("N"), s1 = Wspolne.Nowy("A"), s2 = Wspolne.Nowy("B");
            using (var okno = Wspolne.Start())
            {
                Wspolne.Dodaj(nip, s1, "127.0.0.2", 1);
                Wspolne.Dodaj(nip, s2, "127.0.0.3", 0);
                okno.Odswiez();

                Assert.Equal("2", new NexusClass().OdczytajXml("LiczbaUrzadzen"));
                Assert.Equal(new[] { "1", nip, "Klient " + nip, s1, "Ricoh", "M1", "1", "127.0.0.2", "2000", "161", "public", "0" }, Wspolne.Klucze(1, 12));
                Assert.Equal(new[] { "2", nip, "Klient " + nip, s2, "Ricoh", "M0", "0", "127.0.0.3" }, Wspolne.Klucze(21, 8));
                Assert.DoesNotContain(s1, File.ReadAllText(Wspolne.PlikKonfiguracji));
                Assert.Equal(s2, okno.dataGridView1.Rows[1].Cells["NrSeryjny"].Value);

                Assert.Equal(1, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM KLIENCI WHERE NIP = @p0", nip)));
                Assert.Equal(2, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM URZADZENIA u JOIN KLIENCI k ON k.ID_KLIENTA = u.ID_KLIENTA WHERE k.NIP = @p0", nip)));
                Assert.Equal(0, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM " + s2)));
                Assert.Equal(1, Convert.ToInt32(Wspolne.Baza("SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @p0", "GEN_" + s2 + "_ID")));
            }
        }
    }
}
