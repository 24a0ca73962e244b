/*
 * Starts the configurator by turning on visual styles and running the message loop until FrmMain
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Renlaza.DBSynchronization.Configurator
{
    internal static class Program
    {
        /// <summary>
        /// Opens the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
