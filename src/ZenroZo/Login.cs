/*
 * Collects a property ID, login name and password, hands them to a new Scan form and hides itself.
 * The login name is prefilled from the ScannerDetail section of Settings.INI; the other two fields
 * always start empty. Cancel ends the whole process rather than closing this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Galvodor.AppCode;

namespace ZenroZo
{
    public partial class Login : Form
    {
        AppDetails appd = new AppDetails();

        public Login()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(212, 222, 191);
            this.Text = appd.getappname();
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // DCCAPI.mstrPath must already hold the settings folder when this form loads, because
            // nothing here sets it.
            txtloginname.Text = INIFile.ReadValue("ScannerDetail", "LoginName", DCCAPI.mstrPath + "\\Settings.INI");
        }

        /// <summary>
        /// Scan takes the three values in its hidden labels and sends them with each check.
        /// </summary>
        private void btnlogin_Click(object sender, EventArgs e)
        {
            Scan frmscan = new Scan();
            frmscan.lblpropid.Text = txtpropid.Text;
            frmscan.lblloginname.Text = txtloginname.Text;
            frmscan.lblpassword.Text = txtpassword.Text;
            frmscan.Show();
            // Hide keeps this form alive while Scan runs.
            this.Hide();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process at once, so every open or hidden form goes with
            // it.
            Environment.Exit(0);
        }
    }
}
