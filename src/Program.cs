using System;
using System.Windows.Forms;

namespace FenbeRio
{
    /// <summary>
    /// Entry point: runs FrmFenbeRio on a single-threaded apartment thread with visual styles on.
    /// </summary>
    static class Program
    {
        public static string AppName = "FenbeRio";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmFenbeRio());
        }
    }
}
