/*
 * Edit dialog built on the add dialog's form. It fills the fields from the chosen row's block of
 * keys, and on save it rewrites only the keys that changed before updating the database row.
 */
namespace nexus4client
{
    public partial class PoprawU : DodajU
    {
        NexusClass nexus = new NexusClass();
        int klucz;

        public PoprawU(int cell)
        {
            InitializeComponent();
            // Row 1 starts at key 0 and row 2 at key 20; from offset +2 onward the block holds the
            // NIP, the info, the serial number and the rest, so row 2 reads keys 22 to 32.
            klucz = (cell - 1) * 20;
            textBoxNip.Text = nexus.OdczytajKluczInt(klucz + 2);
            textBoxInfo.Text = nexus.OdczytajKluczInt(klucz + 3);
            textBoxNrSeryjny.Text = nexus.OdczytajKluczInt(klucz + 4);
            textBoxMarka.Text = nexus.OdczytajKluczInt(klucz + 5);
            textBoxModel.Text = nexus.OdczytajKluczInt(klucz + 6);
            // Any stored version above zero selects entry 1; zero or less selects entry 0.
            comboBoxWersja.SelectedIndex = nexus.OdczytajIntKluczInt(klucz + 7) > 0 ? 1 : 0;
            textBoxAdresIp.Text = nexus.OdczytajKluczInt(klucz + 8);
            textBoxTimeout.Text = nexus.OdczytajKluczInt(klucz + 9);
            textBoxPort.Text = nexus.OdczytajKluczInt(klucz + 10);
            textBoxCommunity.Text = nexus.OdczytajKluczInt(klucz + 11);
            textBoxZawieszenie.Text = nexus.OdczytajKluczInt(klucz + 12);
        }

        /// <summary>
        /// Zapisuje zmienione klucze urządzenia i poprawia jego wiersz w bazie (szukany po numerze seryjnym).
        /// </summary>
        protected override void Zapisz()
        {
            string[] pola = Pola();
            for (int i = 0; i < pola.Length; i++)
            {
                // Pola() must list the fields in key order, because pola[i] is written to key
                // klucz+i+2; a value equal to the stored one is not written again.
                if (pola[i] != nexus.OdczytajKluczInt(klucz + i + 2)) { nexus.ZmienKlucz(klucz + i + 2, pola[i]); }
            }
            nexus.ZmienWBazie(0, textBoxNrSeryjny.Text, textBoxMarka.Text, textBoxModel.Text, textBoxAdresIp.Text);
        }
    }
}
