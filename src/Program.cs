using System;
using System.Windows.Forms;


namespace LI_Communicator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until the splash form closes. Only then does the second Run start the
            // main form on a new message loop.
            Application.Run(new SplashScreenForm());
            Application.Run(new LI_Communicator());
        }
    }
}
