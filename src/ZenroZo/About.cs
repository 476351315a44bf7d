/*
 * Shows the assembly's product name and Application.ProductVersion in a fixed dialog that cannot
 * be resized or minimised. The OK button is the accept button, so Enter also closes the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenroZo
{
    public class About : Form
    {
        AppDetails appd = new AppDetails();
        public System.Windows.Forms.Label lblappname;
        public System.Windows.Forms.Label lblversion;
        private System.Windows.Forms.Button btnok;

        public About()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(212, 222, 191);
            // The title and the name label both come from the assembly's AssemblyProduct
            // attribute.
            this.Text = "About " + appd.getappname();
            lblappname.Text = appd.getappname();
            lblversion.Text = "Version: " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.lblappname = new System.Windows.Forms.Label();
            this.lblversion = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblappname
            // 
            this.lblappname.AutoSize = true;
            this.lblappname.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblappname.Location = new System.Drawing.Point(30, 25);
            this.lblappname.Name = "lblappname";
            // 
            // lblversion
            // 
            this.lblversion.AutoSize = true;
            this.lblversion.Location = new System.Drawing.Point(30, 55);
            this.lblversion.Name = "lblversion";
            // 
            // btnok
            // 
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(185, 90);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 26);
            this.btnok.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.btnok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 130);
            this.Controls.Add(this.lblappname);
            this.Controls.Add(this.lblversion);
            this.Controls.Add(this.btnok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
