/*
 * Load copies ten ScannerDetail keys from Settings.INI into the controls, and Save writes the same
 * ten keys back in the same order before restarting. Whoever opens this form decides how it
 * restarts by setting the hidden lblfromscan label before Save is clicked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Galvodor.AppCode;

namespace ZenroZo
{
    /// <summary>
    /// Shows the [ScannerDetail] values of Settings.INI. Save writes them and starts the program
    /// again: from the splash when opened by the splash, as a new process when opened from Scan.
    /// Closing the form without saving ends the program.
    /// </summary>
    public partial class Setting : Form
    {
        AppDetails appd = new AppDetails();

        public Setting()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(212, 222, 191);
            this.Text = appd.getappname() + " Settings";
        }

        private void Setting_Load(object sender, EventArgs e)
        {
            string ini = DCCAPI.mstrPath + "\\Settings.INI";
            txturldata.Text = INIFile.ReadValue("ScannerDetail", "URL Data", ini);
            // SelectedItem only takes a string that equals a list item exactly. A value such as
            // "dcc ts-230=dcc" selects nothing, and Save then writes an empty string for that key,
            // because an unselected DropDownList has empty Text.
            cmbdevice.SelectedItem = INIFile.ReadValue("ScannerDetail", "Device", ini);
            txtloginname.Text = INIFile.ReadValue("ScannerDetail", "LoginName", ini);
            cmbstartbutton.SelectedItem = INIFile.ReadValue("ScannerDetail", "Enable Start Button", ini);
            txtsessiontimeout.Text = INIFile.ReadValue("ScannerDetail", "SessionTimeout", ini);
            txtpollinginterval.Text = INIFile.ReadValue("ScannerDetail", "PollingInterval", ini);
            txtprintertext.Text = INIFile.ReadValue("ScannerDetail", "PrinterText", ini);
            txtfrontcontrast.Text = INIFile.ReadValue("ScannerDetail", "frontContrast", ini);
            txtbackcontrast.Text = INIFile.ReadValue("ScannerDetail", "BackContrast", ini);
            cmbminimized.SelectedItem = INIFile.ReadValue("ScannerDetail", "Run Program Minimized", ini);
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            string ini = DCCAPI.mstrPath + "\\Settings.INI";
            INIFile.WriteValue("ScannerDetail", "URL Data", txturldata.Text, ini);
            // The whole item is stored, for example "Vision X=Panini". AppDetails.getapilist later
            // keeps only the text after '=', which gives "Panini".
            INIFile.WriteValue("ScannerDetail", "Device", cmbdevice.Text, ini);
            INIFile.WriteValue("ScannerDetail", "LoginName", txtloginname.Text, ini);
            INIFile.WriteValue("ScannerDetail", "Enable Start Button", cmbstartbutton.Text, ini);
            // The timeout and interval are saved exactly as typed, with no check that they are
            // numbers.
            INIFile.WriteValue("ScannerDetail", "SessionTimeout", txtsessiontimeout.Text, ini);
            INIFile.WriteValue("ScannerDetail", "PollingInterval", txtpollinginterval.Text, ini);
            INIFile.WriteValue("ScannerDetail", "PrinterText", txtprintertext.Text, ini);
            INIFile.WriteValue("ScannerDetail", "frontContrast", txtfrontcontrast.Text, ini);
            INIFile.WriteValue("ScannerDetail", "BackContrast", txtbackcontrast.Text, ini);
            INIFile.WriteValue("ScannerDetail", "Run Program Minimized", cmbminimized.Text, ini);

            // Only the exact text "formscan" takes this path; the label's default empty text falls
            // through to the splash. Environment.Exit right after Process.Start means the lines
            // below never run on this path.
            if (lblfromscan.Text == "formscan")
            {
                Process.Start(Application.ExecutablePath);
                Environment.Exit(0);
            }
            frmSplash frmsplash = new frmSplash();
            frmsplash.Show();
            // Hide rather than Close, because closing raises Setting_FormClosed, whose
            // Environment.Exit would also end the new splash.
            this.Hide();
        }

        private void Setting_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
