/*
 * Enables visual styles and sets the text rendering default before any window is created, then
 * runs FormMivoTor until it closes.
 */
using System;
using System.Windows.Forms;

namespace MivoTor
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMivoTor());
        }
    }
}
