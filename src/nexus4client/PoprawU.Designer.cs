namespace nexus4client
{
    partial class PoprawU
    {
        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // textBoxNrSeryjny
            // 
            this.textBoxNrSeryjny.ReadOnly = true;
            // 
            // PoprawU
            // 
            this.Name = "PoprawU";
            this.Text = "Popraw urządzenie";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
