using System;
using System.Windows.Forms;

namespace ZenroZo
{
    static class Program
    {
        /// <summary>
        /// The splash checks the server and the scanner, then opens Login or Setting.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmSplash());
        }
    }
}
