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
        static void Main(string[] args)
        {
            // "/createxml" writes data.xml for .\mods\Halloween with XMLCreator4Mods and ends.
            if (args.Length > 0 && args[0] == "/createxml")
            {
                new XMLCreator4Mods();
                return;
            }
            // Only the start form runs as the main window here; FormManager is not used.
            Application.Run(new StartUpForm());
        }
    }
}
