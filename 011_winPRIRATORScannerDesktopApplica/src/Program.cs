using System;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms.Login_Forms;

namespace winPRIRATORScannerDesktopApplication
{
    static class Program
    {
        /// <summary>
        /// Signs in a tblCredential user, then opens the main menu; cancelling the sign-in ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (frmLogin login = new frmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            Application.Run(new frmMainMenu());
        }
    }
}
