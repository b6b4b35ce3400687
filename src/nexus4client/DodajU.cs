/*
 * Collects one device's settings in a dialog and stores them through NexusClass as a new block of
 * 20 configuration keys after the existing blocks. Zapisz then raises the device count and adds
 * the client and device to the database. The test button only reports whether the address answers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace nexus4client
{
    public partial class DodajU : Form
    {
        NexusClass nexus = new NexusClass();

        public DodajU()
        {
            InitializeComponent();
            comboBoxWersja.SelectedIndex = 0;
        }

        /// <summary>
        /// Wartości pól w kolejności kluczy +2 .. +12 urządzenia w pliku konfiguracyjnym.
        /// </summary>
        internal string[] Pola()
        {
            return new[] { textBoxNip.Text, textBoxInfo.Text, textBoxNrSeryjny.Text, textBoxMarka.Text, textBoxModel.Text, comboBoxWersja.SelectedIndex.ToString(),
                textBoxAdresIp.Text, textBoxTimeout.Text, textBoxPort.Text, textBoxCommunity.Text, textBoxZawieszenie.Text };
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            labelTest.Text = nexus.sprawdzPolaczenie(textBoxAdresIp.Text, textBoxCommunity.Text) ? "Urządzenie odpowiada." : "Urządzenie nie odpowiada!";
        }

        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            Zapisz();
            // Set only after Zapisz returns, so a throwing save leaves the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Zapisuje 20 kluczy urządzenia w następnym bloku, zwiększa liczbę urządzeń i dodaje klienta i urządzenie do bazy.
        /// </summary>
        protected virtual void Zapisz()
        {
            int lp = nexus.OdczytajLpUrz();
            var klucze = new List<string> { (lp + 1).ToString() };
            klucze.AddRange(Pola());
            klucze.AddRange(new[] { "", "0", "0", "0", "0", "0", "0", "0" });
            // Block lp covers keys lp*20+1 to lp*20+20: with lp = 2, keys 41..60 are written and
            // key 41 holds "3". klucze must hold exactly 20 values (1 + 11 + 8), or the loop
            // throws or leaves keys unwritten.
            for (int i = 0; i < 20; i++) { nexus.DodajUrz((lp * 20 + i + 1).ToString(), klucze[i]); }
            nexus.IloscUrzPlus();
            nexus.DodaNoweUrzadzenieIKlientaDoBazy(textBoxNip.Text, textBoxInfo.Text, textBoxNrSeryjny.Text, textBoxMarka.Text, textBoxModel.Text, textBoxAdresIp.Text);
        }
    }
}
