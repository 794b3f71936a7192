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
            // .NET shows an unhandled exception of a UI event and lets the user continue; Mono ends the program
            // instead, so the message is shown here as .NET would.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK);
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
