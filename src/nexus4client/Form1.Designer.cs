namespace nexus4client
{
    partial class Form1
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NrSeryjny = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Marka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdresIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OstatniOdczyt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LicznikCz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LicznikKol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LicznikSkan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TonerK = new Sample.DataGridViewProgressColumn();
            this.TonerC = new Sample.DataGridViewProgressColumn();
            this.TonerM = new Sample.DataGridViewProgressColumn();
            this.TonerY = new Sample.DataGridViewProgressColumn();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.buttonPopraw = new System.Windows.Forms.Button();
            this.buttonUsun = new System.Windows.Forms.Button();
            this.buttonOdczytaj = new System.Windows.Forms.Button();
            this.buttonAktualizacja = new System.Windows.Forms.Button();
            this.buttonPokaz = new System.Windows.Forms.Button();
            this.labelBaza = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Lp,
            this.NrSeryjny,
            this.Marka,
            this.Model,
            this.AdresIp,
            this.OstatniOdczyt,
            this.LicznikCz,
            this.LicznikKol,
            this.LicznikSkan,
            this.TonerK,
            this.TonerC,
            this.TonerM,
            this.TonerY});
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1060, 380);
            this.dataGridView1.TabIndex = 0;
            // 
            // Lp
            // 
            this.Lp.HeaderText = "Lp.";
            this.Lp.Name = "Lp";
            this.Lp.Width = 40;
            // 
            // NrSeryjny
            // 
            this.NrSeryjny.HeaderText = "Nr seryjny";
            this.NrSeryjny.Name = "NrSeryjny";
            // 
            // Marka
            // 
            this.Marka.HeaderText = "Marka";
            this.Marka.Name = "Marka";
            this.Marka.Width = 80;
            // 
            // Model
            // 
            this.Model.HeaderText = "Model";
            this.Model.Name = "Model";
            this.Model.Width = 80;
            // 
            // AdresIp
            // 
            this.AdresIp.HeaderText = "Adres IP";
            this.AdresIp.Name = "AdresIp";
            this.AdresIp.Width = 80;
            // 
            // OstatniOdczyt
            // 
            this.OstatniOdczyt.HeaderText = "Ostatni odczyt";
            this.OstatniOdczyt.Name = "OstatniOdczyt";
            this.OstatniOdczyt.Width = 130;
            // 
            // LicznikCz
            // 
            this.LicznikCz.HeaderText = "Licznik cz.-b.";
            this.LicznikCz.Name = "LicznikCz";
            this.LicznikCz.Width = 80;
            // 
            // LicznikKol
            // 
            this.LicznikKol.HeaderText = "Licznik kolor";
            this.LicznikKol.Name = "LicznikKol";
            this.LicznikKol.Width = 80;
            // 
            // LicznikSkan
            // 
            this.LicznikSkan.HeaderText = "Licznik skan";
            this.LicznikSkan.Name = "LicznikSkan";
            this.LicznikSkan.Width = 80;
            // 
            // TonerK
            // 
            this.TonerK.HeaderText = "Toner K";
            this.TonerK.Name = "TonerK";
            this.TonerK.Width = 70;
            // 
            // TonerC
            // 
            this.TonerC.HeaderText = "Toner C";
            this.TonerC.Name = "TonerC";
            this.TonerC.Width = 70;
            // 
            // TonerM
            // 
            this.TonerM.HeaderText = "Toner M";
            this.TonerM.Name = "TonerM";
            this.TonerM.Width = 70;
            // 
            // TonerY
            // 
            this.TonerY.HeaderText = "Toner Y";
            this.TonerY.Name = "TonerY";
            this.TonerY.Width = 70;
            // 
            // buttonDodaj
            // 
            this.buttonDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDodaj.Location = new System.Drawing.Point(12, 404);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(130, 30);
            this.buttonDodaj.TabIndex = 1;
            this.buttonDodaj.Text = "Dodaj urządzenie";
            this.buttonDodaj.UseVisualStyleBackColor = true;
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // buttonPopraw
            // 
            this.buttonPopraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPopraw.Location = new System.Drawing.Point(148, 404);
            this.buttonPopraw.Name = "buttonPopraw";
            this.buttonPopraw.Size = new System.Drawing.Size(130, 30);
            this.buttonPopraw.TabIndex = 2;
            this.buttonPopraw.Text = "Popraw urządzenie";
            this.buttonPopraw.UseVisualStyleBackColor = true;
            this.buttonPopraw.Click += new System.EventHandler(this.buttonPopraw_Click);
            // 
            // buttonUsun
            // 
            this.buttonUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUsun.Location = new System.Drawing.Point(284, 404);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(130, 30);
            this.buttonUsun.TabIndex = 3;
            this.buttonUsun.Text = "Usuń urządzenie";
            this.buttonUsun.UseVisualStyleBackColor = true;
            this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
            // 
            // buttonOdczytaj
            // 
            this.buttonOdczytaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOdczytaj.Location = new System.Drawing.Point(420, 404);
            this.buttonOdczytaj.Name = "buttonOdczytaj";
            this.buttonOdczytaj.Size = new System.Drawing.Size(130, 30);
            this.buttonOdczytaj.TabIndex = 4;
            this.buttonOdczytaj.Text = "Odczytaj teraz";
            this.buttonOdczytaj.UseVisualStyleBackColor = true;
            this.buttonOdczytaj.Click += new System.EventHandler(this.buttonOdczytaj_Click);
            // 
            // buttonAktualizacja
            // 
            this.buttonAktualizacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAktualizacja.Location = new System.Drawing.Point(556, 404);
            this.buttonAktualizacja.Name = "buttonAktualizacja";
            this.buttonAktualizacja.Size = new System.Drawing.Size(150, 30);
            this.buttonAktualizacja.TabIndex = 5;
            this.buttonAktualizacja.Text = "Sprawdź aktualizację";
            this.buttonAktualizacja.UseVisualStyleBackColor = true;
            this.buttonAktualizacja.Click += new System.EventHandler(this.buttonAktualizacja_Click);
            // 
            // buttonPokaz
            // 
            this.buttonPokaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPokaz.Location = new System.Drawing.Point(712, 404);
            this.buttonPokaz.Name = "buttonPokaz";
            this.buttonPokaz.Size = new System.Drawing.Size(150, 30);
            this.buttonPokaz.TabIndex = 6;
            this.buttonPokaz.Text = "Plik konfiguracyjny";
            this.buttonPokaz.UseVisualStyleBackColor = true;
            this.buttonPokaz.Click += new System.EventHandler(this.buttonPokaz_Click);
            // 
            // labelBaza
            // 
            this.labelBaza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBaza.AutoSize = true;
            this.labelBaza.Location = new System.Drawing.Point(880, 412);
            this.labelBaza.Name = "labelBaza";
            this.labelBaza.Size = new System.Drawing.Size(80, 13);
            this.labelBaza.TabIndex = 7;
            this.labelBaza.Text = "Baza danych: ?";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 446);
            this.Controls.Add(this.labelBaza);
            this.Controls.Add(this.buttonPokaz);
            this.Controls.Add(this.buttonAktualizacja);
            this.Controls.Add(this.buttonOdczytaj);
            this.Controls.Add(this.buttonUsun);
            this.Controls.Add(this.buttonPopraw);
            this.Controls.Add(this.buttonDodaj);
            this.Controls.Add(this.dataGridView1);
            this.Name = "Form1";
            this.Text = "nexus4client - liczniki urządzeń";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn NrSeryjny;
        private System.Windows.Forms.DataGridViewTextBoxColumn Marka;
        private System.Windows.Forms.DataGridViewTextBoxColumn Model;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdresIp;
        private System.Windows.Forms.DataGridViewTextBoxColumn OstatniOdczyt;
        private System.Windows.Forms.DataGridViewTextBoxColumn LicznikCz;
        private System.Windows.Forms.DataGridViewTextBoxColumn LicznikKol;
        private System.Windows.Forms.DataGridViewTextBoxColumn LicznikSkan;
        private Sample.DataGridViewProgressColumn TonerK;
        private Sample.DataGridViewProgressColumn TonerC;
        private Sample.DataGridViewProgressColumn TonerM;
        private Sample.DataGridViewProgressColumn TonerY;
        private System.Windows.Forms.Button buttonDodaj;
        private System.Windows.Forms.Button buttonPopraw;
        private System.Windows.Forms.Button buttonUsun;
        private System.Windows.Forms.Button buttonOdczytaj;
        private System.Windows.Forms.Button buttonAktualizacja;
        private System.Windows.Forms.Button buttonPokaz;
        private System.Windows.Forms.Label labelBaza;
    }
}
