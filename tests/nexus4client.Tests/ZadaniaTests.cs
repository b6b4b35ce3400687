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
    }
}
