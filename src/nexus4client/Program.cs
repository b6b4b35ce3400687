/*
 * Entry point: enables visual styles, then runs Form1 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace nexus4client
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
