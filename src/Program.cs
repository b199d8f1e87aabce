using System;
using System.Windows.Forms;

namespace ModLauncher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only the start form runs as the main window here; FormManager is not used.
            Application.Run(new StartUpForm());
        }
    }
}
