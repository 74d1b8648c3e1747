/*
 * Enables visual styles and runs the Main form on an STA thread, which WinForms and its dialogs
 * need.
 */
using System;
using System.Windows.Forms;

namespace PhotoNormClient
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
