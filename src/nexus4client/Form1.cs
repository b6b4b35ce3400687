/*
 * Main window that lists the devices counted in the configuration and redraws the list after each
 * action. Loading checks the configuration file and runs a silent update before the first fill.
 * Each button delegates to NexusClass, then calls Odswiez so the grid matches the stored keys.
 * Each row maps to one 20-key device block.
 */
using System;
using System.Windows.Forms;

namespace nexus4client
{
    public partial class Form1 : Form
    {
        NexusClass nexus = new NexusClass();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            nexus.SprawdzCzyJestXML();
            nexus.CichaAktualizacja(true);
            Odswiez();
        }

        /// <summary>
        /// Wczytuje urządzenia z pliku konfiguracyjnego do tabeli: jeden wiersz na urządzenie.
        /// </summary>
        internal void Odswiez()
        {
            // Clearing first keeps repeated refreshes from duplicating rows.
            dataGridView1.Rows.Clear();
            int ilosc = nexus.OdczytajLpUrz();
            for (int i = 0; i < ilosc; i++)
            {
                int klucz = i * 20;
                // Device i owns keys i*20+1..i*20+20. So i = 1 reads the serial from key 24 and
                // the toner levels from keys 37..40, each passed to Clamp with 0 and 100 for the
                // progress columns. Values must follow the grid's column order.
                dataGridView1.Rows.Add(i + 1, nexus.OdczytajKluczInt(klucz + 4), nexus.OdczytajKluczInt(klucz + 5), nexus.OdczytajKluczInt(klucz + 6),
                    nexus.OdczytajKluczInt(klucz + 8), nexus.OdczytajKluczInt(klucz + 13), nexus.OdczytajKluczInt(klucz + 14),
                    nexus.OdczytajKluczInt(klucz + 15), nexus.OdczytajKluczInt(klucz + 16),
                    NexusClass.Clamp(nexus.OdczytajIntKluczInt(klucz + 17), 0, 100), NexusClass.Clamp(nexus.OdczytajIntKluczInt(klucz + 18), 0, 100),
                    NexusClass.Clamp(nexus.OdczytajIntKluczInt(klucz + 19), 0, 100), NexusClass.Clamp(nexus.OdczytajIntKluczInt(klucz + 20), 0, 100));
            }
            labelBaza.Text = nexus.isServerFbConnected() ? "Baza danych: połączono" : "Baza danych: brak połączenia";
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            nexus.SzybkiKreator();
            Odswiez();
        }

        private void buttonPopraw_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null) return;
            // CurrentRow is null on an empty grid. Index + 1 gives the 1-based device number shown
            // in the Lp column.
            nexus.zamianaUrzadzenia(dataGridView1.CurrentRow.Index + 1);
            Odswiez();
        }

        private void buttonUsun_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null) return;
            nexus.UsunUrzadzenie(dataGridView1.CurrentRow.Index + 1);
            Odswiez();
        }

        private void buttonOdczytaj_Click(object sender, EventArgs e)
        {
            nexus.OdczytajWyslij();
            Odswiez();
        }

        private void buttonAktualizacja_Click(object sender, EventArgs e)
        {
            nexus.CichaAktualizacja(false);
            Odswiez();
        }

        private void buttonPokaz_Click(object sender, EventArgs e)
        {
            nexus.Pokaz();
            Odswiez();
        }
    }
}
