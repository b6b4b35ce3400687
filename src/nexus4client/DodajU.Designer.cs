namespace nexus4client
{
    partial class DodajU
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
            this.labelNip = new System.Windows.Forms.Label();
            this.textBoxNip = new System.Windows.Forms.TextBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.labelNrSeryjny = new System.Windows.Forms.Label();
            this.textBoxNrSeryjny = new System.Windows.Forms.TextBox();
            this.labelMarka = new System.Windows.Forms.Label();
            this.textBoxMarka = new System.Windows.Forms.TextBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.labelAdresIp = new System.Windows.Forms.Label();
            this.textBoxAdresIp = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelCommunity = new System.Windows.Forms.Label();
            this.textBoxCommunity = new System.Windows.Forms.TextBox();
            this.labelWersja = new System.Windows.Forms.Label();
            this.comboBoxWersja = new System.Windows.Forms.ComboBox();
            this.labelZawieszenie = new System.Windows.Forms.Label();
            this.textBoxZawieszenie = new System.Windows.Forms.TextBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonZapisz = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.labelTest = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNip
            // 
            this.labelNip.AutoSize = true;
            this.labelNip.Location = new System.Drawing.Point(12, 18);
            this.labelNip.Name = "labelNip";
            this.labelNip.TabIndex = 0;
            this.labelNip.Text = "NIP:";
            // 
            // textBoxNip
            // 
            this.textBoxNip.Location = new System.Drawing.Point(140, 15);
            this.textBoxNip.Name = "textBoxNip";
            this.textBoxNip.Size = new System.Drawing.Size(220, 20);
            this.textBoxNip.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(12, 46);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.TabIndex = 2;
            this.labelInfo.Text = "Informacje o kliencie:";
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Location = new System.Drawing.Point(140, 43);
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.Size = new System.Drawing.Size(220, 20);
            this.textBoxInfo.TabIndex = 3;
            // 
            // labelNrSeryjny
            // 
            this.labelNrSeryjny.AutoSize = true;
            this.labelNrSeryjny.Location = new System.Drawing.Point(12, 74);
            this.labelNrSeryjny.Name = "labelNrSeryjny";
            this.labelNrSeryjny.TabIndex = 4;
            this.labelNrSeryjny.Text = "Nr seryjny:";
            // 
            // textBoxNrSeryjny
            // 
            this.textBoxNrSeryjny.Location = new System.Drawing.Point(140, 71);
            this.textBoxNrSeryjny.Name = "textBoxNrSeryjny";
            this.textBoxNrSeryjny.Size = new System.Drawing.Size(220, 20);
            this.textBoxNrSeryjny.TabIndex = 5;
            // 
            // labelMarka
            // 
            this.labelMarka.AutoSize = true;
            this.labelMarka.Location = new System.Drawing.Point(12, 102);
            this.labelMarka.Name = "labelMarka";
            this.labelMarka.TabIndex = 6;
            this.labelMarka.Text = "Marka:";
            // 
            // textBoxMarka
            // 
            this.textBoxMarka.Location = new System.Drawing.Point(140, 99);
            this.textBoxMarka.Name = "textBoxMarka";
            this.textBoxMarka.Size = new System.Drawing.Size(220, 20);
            this.textBoxMarka.TabIndex = 7;
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(12, 130);
            this.labelModel.Name = "labelModel";
            this.labelModel.TabIndex = 8;
            this.labelModel.Text = "Model:";
            // 
            // textBoxModel
            // 
            this.textBoxModel.Location = new System.Drawing.Point(140, 127);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.Size = new System.Drawing.Size(220, 20);
            this.textBoxModel.TabIndex = 9;
            // 
            // labelAdresIp
            // 
            this.labelAdresIp.AutoSize = true;
            this.labelAdresIp.Location = new System.Drawing.Point(12, 158);
            this.labelAdresIp.Name = "labelAdresIp";
            this.labelAdresIp.TabIndex = 10;
            this.labelAdresIp.Text = "Adres IP:";
            // 
            // textBoxAdresIp
            // 
            this.textBoxAdresIp.Location = new System.Drawing.Point(140, 155);
            this.textBoxAdresIp.Name = "textBoxAdresIp";
            this.textBoxAdresIp.Size = new System.Drawing.Size(220, 20);
            this.textBoxAdresIp.TabIndex = 11;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 186);
            this.labelPort.Name = "labelPort";
            this.labelPort.TabIndex = 12;
            this.labelPort.Text = "Port:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Text = "161";
            this.textBoxPort.Location = new System.Drawing.Point(140, 183);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(220, 20);
            this.textBoxPort.TabIndex = 13;
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(12, 214);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.TabIndex = 14;
            this.labelTimeout.Text = "Timeout [ms]:";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Text = "2000";
            this.textBoxTimeout.Location = new System.Drawing.Point(140, 211);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(220, 20);
            this.textBoxTimeout.TabIndex = 15;
            // 
            // labelCommunity
            // 
            this.labelCommunity.AutoSize = true;
            this.labelCommunity.Location = new System.Drawing.Point(12, 242);
            this.labelCommunity.Name = "labelCommunity";
            this.labelCommunity.TabIndex = 16;
            this.labelCommunity.Text = "Community:";
            // 
            // textBoxCommunity
            // 
            this.textBoxCommunity.Text = "public";
            this.textBoxCommunity.Location = new System.Drawing.Point(140, 239);
            this.textBoxCommunity.Name = "textBoxCommunity";
            this.textBoxCommunity.Size = new System.Drawing.Size(220, 20);
            this.textBoxCommunity.TabIndex = 17;
            // 
            // labelWersja
            // 
            this.labelWersja.AutoSize = true;
            this.labelWersja.Location = new System.Drawing.Point(12, 270);
            this.labelWersja.Name = "labelWersja";
            this.labelWersja.TabIndex = 18;
            this.labelWersja.Text = "Rodzaj urządzenia:";
            // 
            // comboBoxWersja
            // 
            this.comboBoxWersja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWersja.Items.AddRange(new object[] {
            "0 - drukarka",
            "1 - urządzenie wielofunkcyjne"});
            this.comboBoxWersja.Location = new System.Drawing.Point(140, 267);
            this.comboBoxWersja.Name = "comboBoxWersja";
            this.comboBoxWersja.Size = new System.Drawing.Size(220, 20);
            this.comboBoxWersja.TabIndex = 19;
            // 
            // labelZawieszenie
            // 
            this.labelZawieszenie.AutoSize = true;
            this.labelZawieszenie.Location = new System.Drawing.Point(12, 298);
            this.labelZawieszenie.Name = "labelZawieszenie";
            this.labelZawieszenie.TabIndex = 20;
            this.labelZawieszenie.Text = "Zawieszenie:";
            // 
            // textBoxZawieszenie
            // 
            this.textBoxZawieszenie.Text = "0";
            this.textBoxZawieszenie.Location = new System.Drawing.Point(140, 295);
            this.textBoxZawieszenie.Name = "textBoxZawieszenie";
            this.textBoxZawieszenie.Size = new System.Drawing.Size(220, 20);
            this.textBoxZawieszenie.TabIndex = 21;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(12, 328);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(130, 25);
            this.buttonTest.TabIndex = 22;
            this.buttonTest.Text = "Sprawdź połączenie";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonZapisz
            // 
            this.buttonZapisz.Location = new System.Drawing.Point(204, 363);
            this.buttonZapisz.Name = "buttonZapisz";
            this.buttonZapisz.Size = new System.Drawing.Size(75, 25);
            this.buttonZapisz.TabIndex = 23;
            this.buttonZapisz.Text = "Zapisz";
            this.buttonZapisz.UseVisualStyleBackColor = true;
            this.buttonZapisz.Click += new System.EventHandler(this.buttonZapisz_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Location = new System.Drawing.Point(285, 363);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 25);
            this.buttonAnuluj.TabIndex = 24;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.UseVisualStyleBackColor = true;
            this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // labelTest
            // 
            this.labelTest.AutoSize = true;
            this.labelTest.Location = new System.Drawing.Point(150, 334);
            this.labelTest.Name = "labelTest";
            this.labelTest.TabIndex = 25;
            // 
            // DodajU
            // 
            this.AcceptButton = this.buttonZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(372, 400);
            this.Controls.Add(this.labelTest);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.buttonZapisz);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.labelZawieszenie);
            this.Controls.Add(this.textBoxZawieszenie);
            this.Controls.Add(this.labelWersja);
            this.Controls.Add(this.comboBoxWersja);
            this.Controls.Add(this.labelCommunity);
            this.Controls.Add(this.textBoxCommunity);
            this.Controls.Add(this.labelTimeout);
            this.Controls.Add(this.textBoxTimeout);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.labelAdresIp);
            this.Controls.Add(this.textBoxAdresIp);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.textBoxModel);
            this.Controls.Add(this.labelMarka);
            this.Controls.Add(this.textBoxMarka);
            this.Controls.Add(this.labelNrSeryjny);
            this.Controls.Add(this.textBoxNrSeryjny);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.labelNip);
            this.Controls.Add(this.textBoxNip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DodajU";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dodaj urządzenie";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelNip;
        internal System.Windows.Forms.TextBox textBoxNip;
        private System.Windows.Forms.Label labelInfo;
        internal System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.Label labelNrSeryjny;
        internal System.Windows.Forms.TextBox textBoxNrSeryjny;
        private System.Windows.Forms.Label labelMarka;
        internal System.Windows.Forms.TextBox textBoxMarka;
        private System.Windows.Forms.Label labelModel;
        internal System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.Label labelAdresIp;
        internal System.Windows.Forms.TextBox textBoxAdresIp;
        private System.Windows.Forms.Label labelPort;
        internal System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelTimeout;
        internal System.Windows.Forms.TextBox textBoxTimeout;
        private System.Windows.Forms.Label labelCommunity;
        internal System.Windows.Forms.TextBox textBoxCommunity;
        private System.Windows.Forms.Label labelWersja;
        internal System.Windows.Forms.ComboBox comboBoxWersja;
        private System.Windows.Forms.Label labelZawieszenie;
        internal System.Windows.Forms.TextBox textBoxZawieszenie;
        internal System.Windows.Forms.Button buttonTest;
        internal System.Windows.Forms.Button buttonZapisz;
        internal System.Windows.Forms.Button buttonAnuluj;
        internal System.Windows.Forms.Label labelTest;
    }
}
